/*
 * Feeds three sales panels, by seller, by customer and by product, and each panel uses two named
 * database commands. For each panel, one method runs a hierarchy query filtered by organisation id
 * lists and a date range. A second method drills into the entries under one IdSuperior for the
 * same kind of range. Every method rebuilds the inherited ListaParametros, runs ExecuteDataTable
 * and maps the rows to PainelVendaHierarquiaDTO, so all six methods return the same row shape.
 */
using ZenraVel.Funcoes;
using QualeMex.PainelVenda;
using QualeMex.Metas;
using WellaNix.Metas;
using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using SydeRo;
using System.Linq;

namespace BelreVik.PainelVenda
{
    /// <summary>
    /// Keeps no state of its own apart from the inherited ListaParametros, which each method
    /// overwrites before use.
    /// </summary>
    public class PainelVendaRepositorio: BaseRepositorio<Usuario>
    {
        #region Painel de Venda Vendedor

        /// <summary>
        /// Filters by any mix of the five id lists. Each list is joined into one string parameter
        /// by Geral.ConvertIntArrayToString, and a null array is sent as null instead. Both dates
        /// go to the command as given, so whether DataTermino falls inside the range is decided by
        /// the command.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectHierarquiaVendedor(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Replaced on every call so that no parameter from an earlier method call on this
            // instance ends up in this one.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            // idUsuario and idEmpresa are sent to every command in this class, along with the date
            // pair.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null: Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null: Geral.ConvertIntArrayToString(IdCargo)));
            // DateTime values are passed with their time of day included.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectHierarquiaVendedor", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }
        /// <summary>
        /// Drill-down for the seller panel: one IdSuperior value stands in for the five id lists,
        /// and the user, company and date parameters are the same as in the hierarchy query.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectPainelVendedorPorSupervisor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSuperior", IdSuperior));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            // Uses the same DTO as the hierarchy query, so callers handle both levels with one row
            // type.
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectPainelVendedorPorSupervisor", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }
        #endregion

        #region Painel de Venda Cliente

        /// <summary>
        /// Same parameters and null handling as SelectHierarquiaVendedor. Only the command name,
        /// SelectHierarquiaCliente, differs, so a change to the filters has to be made alike in all
        /// three hierarchy methods.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectHierarquiaCliente(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectHierarquiaCliente", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }
        /// <summary>
        /// Drill-down for the customer panel, with the same five parameters as
        /// SelectPainelVendedorPorSupervisor. Only the command name differs.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectPainelClientePorVendedor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSuperior", IdSuperior));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectPainelClientePorVendedor", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }
        #endregion

        #region Painel de Venda Produto

        /// <summary>
        /// Hierarchy query for the product panel, with the same filters and null handling as the
        /// other two hierarchy methods. It runs SelectHierarquiaProduto.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectHierarquiaProduto(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectHierarquiaProduto", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }
        /// <summary>
        /// Drill-down for the product panel: the single IdSuperior value goes to
        /// SelectPainelProdutoPorSubCategoria, along with the same user, company and date
        /// parameters as the other drill-downs.
        /// </summary>
        public List<PainelVendaHierarquiaDTO> SelectPainelProdutoPorSubCategoria(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSuperior", IdSuperior));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            List<PainelVendaHierarquiaDTO> retorno = ExecuteDataTable("SelectPainelProdutoPorSubCategoria", ListaParametros).ToList<PainelVendaHierarquiaDTO>();
            return retorno;
        }

        #endregion
    }
}
