/*
 * Fetches chart data for completed surveys. The single method rebuilds the inherited
 * ListaParametros with company, user, eight hierarchy id filters flattened by
 * Geral.ConvertIntArrayToString, and a date range. It then runs a named command through
 * ExecuteDataTable and maps each row to a SelectPorcentagemMetaRealDTO.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Graficos;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Graficos
{
    public class SelectPorcentagemMetaRealPesquisaRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Creates a new parameter list per call; null arrays are sent as null values instead of
        /// going through the converter.
        /// </summary>
        public List<SelectPorcentagemMetaRealDTO> SelectPorcentagemMetaRealPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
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

            // The command executed is SelectPesquisasRealizadas, not a name matching this method,
            // so look for that name when tracing the query.
            return Geral.ToList<SelectPorcentagemMetaRealDTO>(ExecuteDataTable("SelectPesquisasRealizadas", ListaParametros));
        }
    }
}
