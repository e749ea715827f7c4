/*
 * Reads and updates schedule justifications and their approval state. The list, export and report
 * methods each rebuild the inherited ListaParametros, turning every optional id array into the
 * text produced by Geral.ConvertIntArrayToString, then pass it with a command name to
 * ExecuteDataTable. Lists are mapped to DTOs, while export and report results are wrapped in a
 * DataSet named "table". The two approval methods load one AgendaJustificativa through a new
 * SydeRo.Context, copy the approver's text, user id and status onto it, stamp the approval and
 * update times, and hand it to the inherited Save.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Global
{
    public class AgendaJustificativaRepositorio : BaseRepositorio<AgendaJustificativa>
    {
        /// <summary>
        /// Returns the justifications matching the filters as DTOs. Each id array is optional: null
        /// leaves the parameter Value as null rather than DBNull.Value, while any non-null array,
        /// even an empty one, is converted to text by Geral.ConvertIntArrayToString. The date range
        /// goes in as two DateTime parameters.
        /// </summary>
        public List<AgendaJustificativaDTO> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is shared instance state, so it is replaced here before any
            // parameter is added; otherwise parameters from an earlier call on the same repository
            // would be sent again with this command.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", (IdPromotor == null ? null : (object)Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", (IdCliente == null ? null : (object)Geral.ConvertIntArrayToString(IdCliente))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", (IdRegional == null ? null : (object)Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", (IdFilial == null ? null : (object)Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdStatusJustificativa", (IdStatusJustificativa == null ? null : (object)Geral.ConvertIntArrayToString(IdStatusJustificativa))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectJustificativaAprovacao", ListaParametros).ToList<AgendaJustificativaDTO>();
        }
        /// <summary>
        /// Takes the same nine filters as SelectJustificativaAprovacao, but returns the export
        /// command's raw DataTable inside a DataSet instead of mapping it to DTOs.
        /// </summary>
        public System.Data.DataSet SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", (IdPromotor == null ? null : (object)Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", (IdCliente == null ? null : (object)Geral.ConvertIntArrayToString(IdCliente))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", (IdRegional == null ? null : (object)Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", (IdFilial == null ? null : (object)Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdStatusJustificativa", (IdStatusJustificativa == null ? null : (object)Geral.ConvertIntArrayToString(IdStatusJustificativa))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectJustificativaAprovacaoExportacao", ListaParametros);
            // DataSet.Tables.Add throws if the table already belongs to another DataSet, so this
            // needs ExecuteDataTable to hand back a table not attached elsewhere.
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }
        /// <summary>
        /// Builds the report input from company, user, the optional promoter, client, regional and
        /// branch arrays and the date range, and returns the report command's table wrapped in a
        /// DataSet named "table".
        /// </summary>
        public System.Data.DataSet RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", (IdPromotor == null ? null : (object)Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", (IdCliente == null ? null : (object)Geral.ConvertIntArrayToString(IdCliente))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", (IdRegional == null ? null : (object)Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", (IdFilial == null ? null : (object)Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("RelatorioAgendaJustificativa", ListaParametros);
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Looks up one justification by id. FirstOrDefault on the mapped list returns null when
        /// the command yields no rows, and keeps only the first when it yields several.
        /// </summary>
        public AgendaJustificativaDTO SelectJustificativaAprovacaoPorId(int IdAgendaJustificativa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAgendaJustificativa", IdAgendaJustificativa));
            return ExecuteDataTable("SelectJustificativaAprovacaoPorId", ListaParametros).ToList<AgendaJustificativaDTO>().FirstOrDefault();
        }
        /// <summary>
        /// Records an approval or rejection from a web DTO: approver text, approver user id and the
        /// new status are copied onto the stored entity, then both timestamps are set to the
        /// current time.
        /// </summary>
        public void AprovarReprovarAgendaJustificativa(AgendaJustificativaDTO agendaJustificativa)
        {
            using (var contexto = new SydeRo.Context())
            {
                // If no justification has this Id, entidade is null and the next assignment throws
                // NullReferenceException, so nothing is saved.
                var entidade = contexto.AgendaJustificativas.FirstOrDefault(f => f.Id == agendaJustificativa.Id);
                entidade.JustificativaAprovador = agendaJustificativa.JustificativaAprovador;
                entidade.IdUsuarioAprovador = agendaJustificativa.IdUsuarioAprovador;
                entidade.IdStatus = agendaJustificativa.IdStatus;
                // Convert.ToDateTime on a boxed DateTime returns that same value, so the pt-br
                // format provider does not change it. Because DateTime.Now is read twice,
                // DataAprovador and DataAtualizacao can differ by a few ticks.
                entidade.DataAprovador = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                // The entity is read through the local contexto but persisted through the
                // inherited Save.
                Save(entidade);
            }
        }
        /// <summary>
        /// Returns one justification's data as a raw table in a DataSet named "table", for callers
        /// that need columns rather than a DTO.
        /// </summary>
        public System.Data.DataSet SelectObjetoAgendaJustificativa(int idAgendaJutificativa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAgendaJustificativa", idAgendaJutificativa));
            var dt = ExecuteDataTable("SelectObjetoAgendaJustificativa", ListaParametros);
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// App-side counterpart of AprovarReprovarAgendaJustificativa: the same update, except the
        /// approver id comes from IdUsuarioLogado on the app DTO. An unknown Id leads to the same
        /// NullReferenceException.
        /// </summary>
        public void AprovarJustificativa(AgendaJustificativaAprovarAppDTO agendaJustificativaAprovarApp)
        {
            using (var contexto = new SydeRo.Context())
            {
                var entidade = contexto.AgendaJustificativas.FirstOrDefault(f => f.Id == agendaJustificativaAprovarApp.Id);
                entidade.JustificativaAprovador = agendaJustificativaAprovarApp.JustificativaAprovador;
                entidade.IdUsuarioAprovador = agendaJustificativaAprovarApp.IdUsuarioLogado;
                entidade.IdStatus = agendaJustificativaAprovarApp.IdStatus;
                entidade.DataAprovador = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Save(entidade);
            }
        }

    }

}
