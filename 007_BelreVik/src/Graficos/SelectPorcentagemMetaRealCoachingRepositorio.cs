/*
 * Fetches chart data for coaching results. Both methods rebuild the inherited ListaParametros with
 * the same twelve parameters: company, user, eight hierarchy id filters flattened to strings with
 * Geral.ConvertIntArrayToString, and a date range. Each then runs a named command through
 * ExecuteDataTable and maps the rows to DTOs with Geral.ToList. The class is typed as
 * BaseRepositorio<Usuario> but loads no Usuario entities itself; it uses only the inherited
 * command execution.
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
    public class SelectPorcentagemMetaRealCoachingRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Starts a new parameter list on each call, so values from a previous query on the same
        /// repository are never carried over, then maps each row of
        /// SelectPorcentagemMetaRealCoaching to a SelectPorcentagemMetaRealDTO.
        /// </summary>
        public List<SelectPorcentagemMetaRealDTO> SelectPorcentagemMetaRealCoaching(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array is sent as a null value, while a non-null array, even an empty one,
            // goes through the converter, so null and empty filters reach the command differently.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria == null) ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor == null) ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional == null) ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial == null) ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor == null) ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // The date pair is passed unchanged, and the command decides how the range bounds are
            // treated.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<SelectPorcentagemMetaRealDTO>(ExecuteDataTable("SelectPorcentagemMetaRealCoaching", ListaParametros));
        }


        /// <summary>
        /// Builds the same twelve parameters as SelectPorcentagemMetaRealCoaching, in the same
        /// order. The command run is SelectGraficoMetaRealCoachingSelsara rather than a name
        /// matching this method, and its rows map to SelectMetaRealCoachingSelsaraDTO.
        /// </summary>
        public List<SelectMetaRealCoachingSelsaraDTO> SelectMetaRealCoachingSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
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

            return Geral.ToList<SelectMetaRealCoachingSelsaraDTO>(ExecuteDataTable("SelectGraficoMetaRealCoachingSelsara", ListaParametros));
        }
    }
}
