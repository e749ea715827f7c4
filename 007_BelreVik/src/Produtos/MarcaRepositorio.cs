/*
 * Manages product brands. Combo and registration-grid reads go through named database commands.
 * Toggling, loading and editing a single brand go through a Context that is opened and disposed
 * within each call.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Produtos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;
using System.Data;
using System.Globalization;

namespace BelreVik.Produtos
{
    public class MarcaRepositorio : BaseRepositorio<Marca>
    {
        public List<MarcaDTO> SelectComboMarca(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return ExecuteDataTable("SelectMarcaCombo", ListaParametros).ToList<MarcaDTO>();
        }

        /// <summary>
        /// Wraps the single result table in a new DataSet named "table", for callers that bind to a
        /// DataSet rather than a list.
        /// </summary>
        public DataSet SelectCadastroMarca(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dtt = ExecuteDataTable("SelectCadastroMarca", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dtt);

            return ds;
        }

        /// <summary>
        /// Flips Ativo, so calling this twice restores the original state. A missing id throws when
        /// the null result is dereferenced.
        /// </summary>
        public void AtivarDesativarMarca(int idMarca)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.Marcas.FirstOrDefault(f => f.Id == idMarca);
                resultadoBusca.Ativo = !resultadoBusca.Ativo;
                resultadoBusca.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        public Marca SelectMarca(int IdMarca)
        {
            using (var context = new Context())
            {
                // Loads only an active brand. An inactive or missing id returns null.
                return context.Marcas.Where(w => w.Id == IdMarca && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Copies name, description and company from the request. The timestamp goes through the
        /// same culture conversion as elsewhere, which leaves DateTime.Now unchanged.
        /// </summary>
        public void AlterarMarca(MarcaCadastroDTO MarcaDTO)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.Marcas.FirstOrDefault(f => f.Id == MarcaDTO.Id);

                resultadoBusca.Nome = MarcaDTO.Nome;
                resultadoBusca.Descricao = MarcaDTO.Descricao;
                resultadoBusca.IdEmpresa = MarcaDTO.IdEmpresa;
                resultadoBusca.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                Save(resultadoBusca);
            }
        }
    }
}
