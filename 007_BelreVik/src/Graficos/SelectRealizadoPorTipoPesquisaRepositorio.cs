/*
 * Fetches chart data of completed work grouped by survey type. The single method rebuilds the
 * inherited ListaParametros with company, user, eight hierarchy id filters flattened by
 * Geral.ConvertIntArrayToString, and a date range. It runs the SelectRealizadoPorTipoPesquisa
 * command through ExecuteDataTable and maps the rows to DTOs with Geral.ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QualeMex.Graficos;
using WellaNix.Usuarios;
using BelreVik.Base;
using System.Data.SqlClient;
using ZenraVel.Funcoes;

namespace BelreVik.Graficos
{
    public class SelectRealizadoPorTipoPesquisaRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Creates a new parameter list per call, so nothing from an earlier query on this
        /// repository is resent; null arrays are sent as null values rather than converted.
        /// </summary>
        public List<SelectRealizadoPorTipoPesquisaDTO> SelectRealizadoPorTipoPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria == null) ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor == null) ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional == null) ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial == null) ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor == null) ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Each returned row becomes one SelectRealizadoPorTipoPesquisaDTO through
            // Geral.ToList.
            return Geral.ToList<SelectRealizadoPorTipoPesquisaDTO>(ExecuteDataTable("SelectRealizadoPorTipoPesquisa", ListaParametros));
        }
    }
}
