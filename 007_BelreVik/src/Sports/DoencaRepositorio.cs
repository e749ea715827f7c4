/*
 * Manages diseases scoped by company. It mixes context queries that return entities, one of them
 * loading TipoDoenca, with a command-based lookup that returns DoencaDTO rows.
 */
using QualeMex.Sports;
using WellaNix.Sports;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using static ZenraVel.Funcoes.Geral;
namespace BelreVik.Sports
{
    public class DoencaRepositorio : BaseRepositorio<Doenca>
    {
        public List<Doenca> SelectDoenca(int IdEmpresa, string CampoBusca)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Only the company's rows are fetched, active ones first and then by name. The
                // RemoveAcento filter on the name then runs in memory over that loaded list and
                // keeps the order.
                var lista = ctx.Doencas.Include("TipoDoenca").Where(w => w.IdEmpresa == IdEmpresa)
                    .OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable()
                        .Where(b => RemoveAcento(b.Nome)
                        .Contains(RemoveAcento(CampoBusca))).ToList();
                return lista;
            }
        }

        public Doenca SelectDoencaPorId(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var result = ctx.Doencas.Where(w => w.Id == Id).FirstOrDefault();
                return result;
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Toggles Ativo, so two calls return the row to its first state, and records the
                // change time in DataAtualizacao.
                var entidade = ctx.Doencas.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

        public List<DoencaDTO> SelectDoencaPorEmpresa(int IdEmpresa)
        {
            // The inherited parameter list is rebuilt so that only @IdEmpresa reaches
            // "SelectDoencaPorEmpresa".
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            List<DoencaDTO> result = ToList<DoencaDTO>(base.ExecuteDataTable("SelectDoencaPorEmpresa", this.ListaParametros));
            return result;
        }

    }
}
