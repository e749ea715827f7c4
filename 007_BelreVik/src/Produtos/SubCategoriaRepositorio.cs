/*
 * Manages product subcategories in the same way as brands. Combo and grid reads use named database
 * commands, and the grid result is wrapped in a DataSet. Single-record toggle, load and edit open
 * their own Context for each call.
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
    public class SubCategoriaRepositorio : BaseRepositorio<SubCategoria>
    {
        public List<SubCategoriaDTO> SelectComboSubCategoria(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return ExecuteDataTable("SelectSubCategoriaCombo", ListaParametros).ToList<SubCategoriaDTO>();
        }

        /// <summary>
        /// The Status and CampoBusca filters are passed to the command as given. The single result
        /// table is wrapped in a DataSet named "table".
        /// </summary>
        public DataSet SelectCadastroSubCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dtt = ExecuteDataTable("SelectCadastroSubCategoria", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dtt);

            return ds;
        }

        /// <summary>
        /// Toggles Ativo, so two calls cancel each other. The subcategory must exist, or
        /// dereferencing the null lookup result throws.
        /// </summary>
        public void AtivarDesativarSubCategoria(int idSubCategoria)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.SubCategoria.FirstOrDefault(f => f.Id == idSubCategoria);
                resultadoBusca.Ativo = !resultadoBusca.Ativo;
                resultadoBusca.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        public SubCategoria SelectSubCategoria(int IdSubCategoria)
        {
            using (var context = new Context())
            {
                // Inactive subcategories are treated as absent and yield null, just like a missing
                // id.
                return context.SubCategoria.Where(w => w.Id == IdSubCategoria && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Only Nome and Descricao change. Unlike the brand edit, the company is left untouched.
        /// The record must exist, and it is saved through the inherited Save.
        /// </summary>
        public void AlterarSubCategoria(SubCategoriaCadastroDTO SubCategoriaDTO)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.SubCategoria.FirstOrDefault(f => f.Id == SubCategoriaDTO.Id);

                resultadoBusca.Nome = SubCategoriaDTO.Nome;
                resultadoBusca.Descricao = SubCategoriaDTO.Descricao;
                resultadoBusca.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                Save(resultadoBusca);
            }
        }
    }
}
