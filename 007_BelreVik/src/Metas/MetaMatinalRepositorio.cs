/*
 * Reads MetaMatinal data for the app and for reports through named database commands, and toggles
 * a target's Ativo flag through the entity context. Every query method first replaces the
 * inherited ListaParametros with a new list, fills it and passes it to ExecuteDataTable, whose
 * rows are then mapped to DTOs or wrapped in a DataSet. SelectMetaMatinalDetalhado is the only
 * method that reshapes the flat rows, building a nested tree of target, subcategory, product and
 * day entries.
 */
using ZenraVel.Funcoes;
using QualeMex.Metas;
using WellaNix.Metas;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using System.Data.Entity;
using SydeRo;

namespace BelreVik.Metas
{
    public class MetaMatinalRepositorio : BaseRepositorio<MetaMatinal>
    {
        /// <summary>
        /// Builds the tree from one flat result set in which each row repeats its target,
        /// subcategory and product fields. Each level groups by its id and keeps the first row for
        /// each key, so header fields come from that row. Example: rows (target 1, sub 10, product
        /// 100, user entry 5), (1, 10, 100, entry 6) and (1, 10, 101, no entry) give target 1 with
        /// one subcategory, holding product 100 with two days and product 101 with none.
        /// </summary>
        public List<MetaMatinalAppDTO> SelectMetaMatinalDetalhado(int IdUsuario, int IdEmpresa)
        {
            List<MetaMatinalAppDTO> retorno = new List<MetaMatinalAppDTO>();
            // A new list on each call keeps parameters from an earlier call on this repository
            // from being sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            List<SelectMetaMatinalDTO> retornoSelect = ExecuteDataTable("SelectMetaMatinalDetalhado", ListaParametros).ToList<SelectMetaMatinalDTO>();
            // GroupBy keeps keys in the order they first appear, so targets come back in the order
            // the command returned them.
            retorno = retornoSelect.Select(s => new MetaMatinalAppDTO { Id = s.IdMetaMatinal, IdUsuario = s.IdUsuario, Usuario = s.Usuario, Mes = s.Mes, Ano = s.Ano }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            foreach (MetaMatinalAppDTO meta in retorno)
            {
                // Subcategories are matched by target id, so two targets for the same user and
                // month each keep their own subcategory list.
                meta.ListaSubCategoria = retornoSelect.Where(w => w.IdMetaMatinal == meta.Id).Select(s => new MetaMatinalSubCategoriaAppDTO
                {
                    SubCategoria = s.SubCategoria,
                    IdSubCategoria = s.IdSubCategoria,
                    MetaMensal = s.MetaMensal,
                    MetaDiaria = s.MetaDiaria,
                    PorcentagemAtingidoMensal = s.PorcentagemAtingidoMensal,
                    PorcentagemAtingidoDiario = s.PorcentagemAtingidoDiario,
                    VendaMensal = s.VendaMensal,
                    VendaDiaria = s.VendaDiaria
                }).GroupBy(g => g.IdSubCategoria).Select(s => s.First()).ToList();
                foreach (var subCategoria in meta.ListaSubCategoria)
                {
                    // Filtering on both the target and the subcategory keeps a product that sits
                    // under several subcategories from being merged across them.
                    subCategoria.ListaProduto = retornoSelect.Where(w => w.IdMetaMatinal == meta.Id && w.IdSubCategoria == subCategoria.IdSubCategoria)
                    .Select(s => new MetaMatinalProdutoAppDTO
                    {
                        IdMetaMatinal = s.IdMetaMatinal,
                        Valor = s.Valor,
                        Sugestao = s.Sugestao,
                        IdProduto = s.IdProduto,
                        Produto = s.Produto
                    }).GroupBy(g => g.IdProduto).Select(s => s.First()).ToList();
                    foreach (var produto in subCategoria.ListaProduto)
                    {
                        // Days match on target and product only, and rows without a user entry are
                        // dropped, so a product with none gets an empty list. A missing
                        // SugestaoUsuario becomes 0, and Valor is the row's product value.
                        produto.ListaDias = retornoSelect.Where(w => w.IdMetaMatinal == produto.IdMetaMatinal && w.IdProduto == produto.IdProduto && w.IdMetaMatinalUsuario != null).Select(s => new MetaMatinalProdutoDiaAppDTO
                        {
                            IdMetaMatinalUsuario = s.IdMetaMatinalUsuario ?? 0,
                            Valor = s.Valor,
                            Sugestao = s.SugestaoUsuario ?? 0,
                            DataReferencia = s.DataReferencia
                        }).ToList();
                    }
                }
            }
            return retorno;
        }
        public List<MetaMatinalGerencialDTO> SelectMetaMatinalGerencial(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            List<MetaMatinalGerencialDTO> retorno = ExecuteDataTable("SelectMetaMatinalGerencial", ListaParametros).ToList<MetaMatinalGerencialDTO>();
            return retorno;
        }
        /// <summary>
        /// Returns the first mapped row, or the type's default value when the command yields no
        /// rows.
        /// </summary>
        public MetaMatinalDTO SelectMetaMatinalPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            return ExecuteDataTable("SelectMetaMatinalPorId", ListaParametros).ToList<MetaMatinalDTO>().FirstOrDefault();
        }
        /// <summary>
        /// Each id array is turned into one string parameter by Geral.ConvertIntArrayToString, and
        /// a null array is sent as null. The single result table is wrapped in a DataSet named
        /// "table".
        /// </summary>
        public DataSet SelectMetaMatinalCadastro(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, bool Status)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            DataTable DataTable = ExecuteDataTable("SelectMetaMatinalCadastro", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(DataTable);
            return ds;
        }
        /// <summary>
        /// Takes the same parameters as SelectMetaMatinalCadastro but runs the
        /// SelectMetaMatinalExtrair command, and returns its table in the same DataSet shape.
        /// </summary>
        public DataSet SelectMetaMatinalExtrair(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, bool Status)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            DataTable DataTable = ExecuteDataTable("SelectMetaMatinalExtrair", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(DataTable);
            return ds;
        }
        /// <summary>
        /// Inverts Ativo on the target with this Id and stamps DataAtualizacao. There is no catch,
        /// so an Id with no row raises an exception to the caller.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var db = new Context())
            {
                MetaMatinal metaMatinal = db.MetaMatinal.FirstOrDefault(f => f.Id == Id);
                metaMatinal.Ativo = metaMatinal.Ativo ? false : true;
                metaMatinal.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
