/*
 * Lists and exports sports products filtered by company, search text, active state, client and
 * category through stored procedures, loads one product by Id with Entity Framework, and toggles
 * its Ativo flag. The list and export methods build identical parameters and differ only in the
 * procedure called and in returning typed DTOs versus a DataSet. Multi-value filters are sent as
 * strings built by Geral.ConvertIntArrayToString. Stored-procedure methods reset the inherited
 * ListaParametros field on each call.
 */
using SydeRo;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QualeMex.Sports;

namespace BelreVik.Sports
{
    public class ProdutoSportsRepositorio : BaseRepositorio<ProdutoSports>
    {

        /// <summary>
        /// Returns the products matching every given filter as DTOs.
        /// </summary>
        public List<ProdutoSportsDTO> SelectProdutoSports(int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // A null search term is sent as an empty string instead of a null value.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            // A null array leaves the parameter Value null, which ADO.NET treats as not supplied,
            // so the procedure's own default applies.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // The parameter is named @IdCategoriaProdutoSports although the argument is
            // IdCategoriaSports.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCategoriaProdutoSports", IdCategoriaSports == null ? null : Geral.ConvertIntArrayToString(IdCategoriaSports)));
            return ExecuteDataTable("SelectProdutoSports", ListaParametros).ToList<ProdutoSportsDTO>();
        }

        /// <summary>
        /// Takes the same filters as SelectProdutoSports but calls the export procedure and returns
        /// its raw table wrapped in a DataSet.
        /// </summary>
        public DataSet SelectProdutoSportsExtrair(int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCategoriaProdutoSports", IdCategoriaSports == null ? null : Geral.ConvertIntArrayToString(IdCategoriaSports)));
            DataTable resultado = ExecuteDataTable("SelectProdutoSportsExtrair", ListaParametros);

            // The DataSet is named "table" and holds only the procedure's result table.
            DataSet dsListaProdutos = new DataSet("table")
            {
                Tables = { resultado }
            };

            // Tables[0] is the table just added; renaming it to "Produtos" fixes the table name
            // consumers see.
            dsListaProdutos.Tables[0].TableName = "Produtos";

            return dsListaProdutos;
        }

        /// <summary>
        /// Filters by company and a list of clients only; a null client array leaves that parameter
        /// unset.
        /// </summary>
        public List<ProdutoSportsDTO> SelectProdutoSportsPorIdCliente(int IdEmpresa, int[] IdCliente)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            return ExecuteDataTable("SelectProdutoSportsPorIdCliente", ListaParametros).ToList<ProdutoSportsDTO>();
        }

        public List<ProdutoSportsDTO> SelectProdutoSportsPorIdEmpresa(int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            return ExecuteDataTable("SelectProdutoSportsPorIdEmpresa", ListaParametros).ToList<ProdutoSportsDTO>();
        }

        /// <summary>
        /// Returns null when no product has this Id.
        /// </summary>
        public ProdutoSports SelectProdutoSportsPorId(int Id)
        {
            using (Context db = new Context())
            {
                var result = from ProdutoSports in db.ProdutoSports
                             where ProdutoSports.Id == Id
                             select ProdutoSports;

                return result.FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (Context db = new Context())
            {
                var result = from a in db.ProdutoSports where a.Id == Id select a;
                // Null for an unknown Id, which makes the next line throw.
                var ProdutoSports = result.FirstOrDefault();
                ProdutoSports.Ativo = !ProdutoSports.Ativo;
                ProdutoSports.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
