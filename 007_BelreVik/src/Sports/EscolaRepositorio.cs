/*
 * Serves schools, which are stored as Cliente entities. List and image queries go through named
 * commands using ListaParametros and ExecuteDataTable. Lookups and the active toggle open a
 * Context per call and dispose it before returning. SelectEscolaPorId returns only active clients
 * and loads addresses only when one is linked.
 */
using SydeRo;
using QualeMex.Escolas;
using QualeMex.Sports;
using WellaNix.Clientes;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class EscolaRepositorio : BaseRepositorio<Cliente>
    {
        /// <summary>
        /// Passes CampoBusca unchanged, including null, unlike SelectEscolaImagens, which turns
        /// null into an empty string.
        /// </summary>
        public List<EscolaDTO> SelectEscola(int IdEmpresa, int[] IdCliente, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            return Geral.ToList<EscolaDTO>(base.ExecuteDataTable("SelectEscola", ListaParametros));
        }


        /// <summary>
        /// Flips Ativo on the Cliente with this Id and stamps DataAtualizacao with local time; an
        /// unknown Id leaves obj null and throws before saving.
        /// </summary>
        public void AtivarDesativarEscola(int Id)
        {
            using (Context ctx = new Context())
            {
                Cliente obj = ctx.Cliente.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

        public Cliente SelectEscolaPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                // This first load has no navigation data and is what gets returned when no address
                // is linked; an inactive or missing client gives an empty list and so a null
                // result.
                List<Cliente> cliente = ctx.Cliente.Where(w => w.Id == Id && w.Ativo == true).ToList();

                // Checks that the client's first linked address row exists and points back to Id
                // before reloading with the address join.
                if(ctx.Cliente.Include("ListaClienteEndereco").Where(w => w.Id == Id && w.ListaClienteEndereco.FirstOrDefault().IdCliente == Id && w.Ativo == true).Count() > 0)
				{
                    // Include loads each ClienteEndereco and its Endereco together with the
                    // client, so they are already filled in on the returned object once the
                    // context is disposed.
                    cliente = ctx.Cliente.Include("ListaClienteEndereco.Endereco").Where(w => w.Id == Id && w.ListaClienteEndereco.FirstOrDefault().IdCliente == Id && w.Ativo == true).ToList();
                }

                return cliente.FirstOrDefault();
            }
        }

        /// <summary>
        /// Looks up by the ClienteCargaHoraria's own Id, not the client's; returns null when no row
        /// matches.
        /// </summary>
        public ClienteCargaHoraria SelectEscolaCargaHorariaPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                return ctx.ClienteCargaHoraria.FirstOrDefault(f => f.Id == Id);
            }
        }

        /// <summary>
        /// Lists the hour records of one school through SelectEscolaCargaHorariaPorEscola.
        /// </summary>
        public List<EscolaCargaHorariaDTO> SelectEscolaCargaHorariaPorEscola(int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            return Geral.ToList<EscolaCargaHorariaDTO>(ExecuteDataTable("SelectEscolaCargaHorariaPorEscola", ListaParametros));
        }


        public List<EscolaImagemDTO> SelectEscolaImagens(int IdEmpresa, int[] IdCliente, string CampoBusca,string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<EscolaImagemDTO>(base.ExecuteDataTable("SelectEscolaImagens", ListaParametros));
        }
    }
}
