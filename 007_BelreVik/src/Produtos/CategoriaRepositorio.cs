/*
 * Reads and updates Categoria rows for one company. Listings send named parameters through the
 * inherited ExecuteDataTable, while the toggle, single read and edit each open their own Context
 * on the Categorias set.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Produtos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace BelreVik.Produtos
{
    public class CategoriaRepositorio : BaseRepositorio<Categoria>
    {
        public List<CategoriaDTO> SelectComboCategoria(int idEmpresa)
        {
            // Starts a fresh list on the inherited field, so parameters left by an earlier call on
            // the same instance are not sent again.
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            var lista = this.ExecuteDataTable("SelectCategoriaCombo", this.ListaParametros);

            return lista.ToList<CategoriaDTO>();
        }
        public DataSet SelectCadastroCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@Status", Status));
            this.ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            var lista = this.ExecuteDataTable("SelectCadastroCategoria", this.ListaParametros);
            // Wraps the single result table in a DataSet named "table"; Tables.Add throws if the
            // table already belongs to another DataSet.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(lista);
            return ds;
        }
        public void AtivarDesativarCategoria(int idCategoria)
        {
            using (var contexto = new Context())
            {
                var obj = contexto.Categorias.FirstOrDefault(f => f.Id == idCategoria);

                // Flips the flag rather than setting it, so two calls restore the first state:
                // Ativo true becomes false, then true again.
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }
        public Categoria SelectCategoria(int IdCategoria)
        {
            using (var contexto = new Context())
            {
                // Only active categories match, so an inactive or unknown id gives null; the
                // entity is returned after its Context is disposed.
                return contexto.Categorias.Where(w => w.Id == IdCategoria && w.Ativo == true).ToList().FirstOrDefault();
            }
        }
        public void AlterarCategoria(CategoriaCadastroDTO CategoriaDTO)
        {
            using (var contexto = new Context())
            {

                // The entity is loaded in this method's own Context and then handed to the base
                // Save without that context.
                var categoria = contexto.Categorias.FirstOrDefault(f => f.Id == CategoriaDTO.Id);
                categoria.Nome = CategoriaDTO.Nome;
                categoria.Descricao = CategoriaDTO.Descricao;
                categoria.IdEmpresa = CategoriaDTO.IdEmpresa;
                categoria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                this.Save(categoria);
            }
        }
    }
}
