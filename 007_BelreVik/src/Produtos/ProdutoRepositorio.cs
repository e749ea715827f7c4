/*
 * Manages products. Price, tax and grid lists come from named database commands, and the grid
 * results are wrapped in a DataSet. Single-product loads, name lookups, activation toggles and
 * edits go through a short-lived Context. Edits go through the inherited Save, while toggles call
 * SaveChanges on their own context.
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
    public class ProdutoRepositorio : BaseRepositorio<Produto>
    {
        /// <summary>
        /// Returns the company's products as one table inside a DataSet named "table". The image
        /// path is passed to the command as a parameter.
        /// </summary>
        public DataSet SelectProdutoEmpresa(int idEmpresa, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            DataTable dtt = ExecuteDataTable("SelectProdutoEmpresa", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dtt);

            return ds;
        }

        /// <summary>
        /// Inverts Ativo and stamps DataAtualizacao. If no product has that id, FirstOrDefault
        /// gives null and the flip throws.
        /// </summary>
        public void AtivarDesativarProduto(int idProduto)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.Produto.FirstOrDefault(f => f.Id == idProduto);
                resultadoBusca.Ativo = !resultadoBusca.Ativo;
                resultadoBusca.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        public List<ProdutoPrecoDTO> SelectProdutoPreco(int idEmpresa, int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return ExecuteDataTable("SelectProdutoPreco", ListaParametros).ToList<ProdutoPrecoDTO>();
        }

        public List<ProdutoImpostoDTO> SelectProdutoImposto(int idUsuario, int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return ExecuteDataTable("SelectProdutoImposto", ListaParametros).ToList<ProdutoImpostoDTO>();
        }

        public DataSet SelectCadastroProduto(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dtt = ExecuteDataTable("SelectCadastroProduto", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dtt);

            return ds;
        }

        public Produto SelectProduto(int IdProduto)
        {
            using (var context = new Context())
            {
                // Unlike the brand and subcategory lookups, this returns the product whether it is
                // active or not, and null when the id is absent.
                return context.Produto.Where(w => w.Id == IdProduto).FirstOrDefault();
            }
        }

        public List<string> SelectNomeProdutos(List<int> IdProdutos)
        {
            using (var context = new Context())
            {
                // Contains is translated into a single query over the given ids. An empty list
                // gives an empty result, and an id that is passed twice still yields one name. The
                // names come in the order the query returns them, not in the order of IdProdutos.
                return context.Produto.Where(w => IdProdutos.Contains(w.Id)).ToList().Select(s => s.Nome).ToList();
            }
        }

        /// <summary>
        /// Overwrites the editable product fields from the request. The image is the one field that
        /// is conditional.
        /// </summary>
        public void AlterarProduto(ProdutoCadastroDTO ProdutoDTO)
        {
            using (var context = new Context())
            {
                var resultadoBusca = context.Produto.FirstOrDefault(f => f.Id == ProdutoDTO.Id);

                resultadoBusca.Nome = ProdutoDTO.Nome;
                resultadoBusca.Descricao = ProdutoDTO.Descricao;
                resultadoBusca.IdEmpresa = ProdutoDTO.IdEmpresa;
                resultadoBusca.IdSubCategoria = ProdutoDTO.IdSubCategoria;
                resultadoBusca.IdMarca = ProdutoDTO.IdMarca;
                resultadoBusca.Codigo = ProdutoDTO.Codigo;
                resultadoBusca.CodigoBarra = ProdutoDTO.CodigoBarra;
                resultadoBusca.Peso = ProdutoDTO.Peso;
                resultadoBusca.IdTipoUnidade = ProdutoDTO.IdTipoUnidade;
                resultadoBusca.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                // An empty string keeps the stored image. Any other value, null included, replaces
                // it.
                if (ProdutoDTO.Imagem != "")
                {
                    resultadoBusca.Imagem = ProdutoDTO.Imagem;
                }

                Save(resultadoBusca);
            }
        }

        public List<ProdutoPrecoClienteDTO> SelectProdutoPrecoCliente(int idEmpresa, int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return ExecuteDataTable("SelectProdutoPrecoCliente", ListaParametros).ToList<ProdutoPrecoClienteDTO>();
        }

        /// <summary>
        /// Returns the whole Produto entity, or null when the id is absent. It has no active
        /// filter.
        /// </summary>
        public Produto SelectCodigoProdutoPorIdProduto(int idProduto)
        {
            using (var context = new Context())
            {
                return context.Produto.FirstOrDefault(f => f.Id == idProduto);
            }
        }
    }
}
