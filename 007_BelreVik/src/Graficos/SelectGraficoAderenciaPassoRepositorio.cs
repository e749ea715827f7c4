/*
 * Fetches the rows for the adherence-per-step chart. SelectGraficoAderenciaPasso sends company,
 * user, hierarchy filter arrays and a date range to ExecuteDataTable under the name
 * SelectGraficoAderenciaPasso, then maps each returned row to a SelectGraficoAderenciaPassoDTO.
 */
using System;
using System.Collections.Generic;
using BelreVik.Base;
using WellaNix.Usuarios;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using System.Data;
using QualeMex.Graficos;

namespace BelreVik.Graficos
{
    public class SelectGraficoAderenciaPassoRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Takes the same hierarchy filter arrays as SelectCoachingIndicadorCliente, with
        /// DataInicio and DataTermino bounding the period.
        /// </summary>
        public List<SelectGraficoAderenciaPassoDTO> SelectGraficoAderenciaPasso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is reassigned on every call, so it only holds this call's twelve
            // parameters. Each filter array is sent as null when not given, or else as the result
            // of Geral.ConvertIntArrayToString.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable lista = ExecuteDataTable("SelectGraficoAderenciaPasso", ListaParametros);
            // No shaping happens here: the DataTable is handed straight to the ToList extension to
            // build the list.
            return lista.ToList<SelectGraficoAderenciaPassoDTO>();
        }
    }
}
