/*
 * Reads and updates justification records for facilities schedule tasks. The query methods each
 * rebuild the inherited ListaParametros list and flatten id arrays into single string parameters.
 * They then run a named command through the inherited ExecuteDataTable. The result either becomes
 * a list of DTOs through Geral.ToList or is wrapped as the only table of a DataSet named "table".
 * The two approve/reject methods load the stored entity by Id through a new Context, copy three
 * approver fields and two timestamps onto it, and pass it to the inherited Save. No method depends
 * on another having run first, because each one fills the shared parameter list itself before
 * executing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class AgendaFacilitiesCronogramaTarefasJustificativaRepositorio : BaseRepositorio<AgendaFacilitiesCronogramaTarefasJustificativa>
    {
        /// <summary>
        /// Builds the parameter list from scratch, so nothing from an earlier call on this
        /// repository is sent with this query, then maps every returned row to a DTO through
        /// Geral.ToList.
        /// </summary>
        public List<AgendaFacilitiesCronogramaTarefasJustificativaDTO> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Each id array becomes one string parameter through Geral.ConvertIntArrayToString. A
            // null array sends a null value instead, while an empty array still goes through the
            // converter, so null and empty take different paths.
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente == null) ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdStatusJustificativa", (IdStatusJustificativa == null) ? null : Geral.ConvertIntArrayToString(IdStatusJustificativa)));
            // Both dates are passed unchanged, so the command alone decides whether the bounds are
            // inclusive and how time of day is treated.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<AgendaFacilitiesCronogramaTarefasJustificativaDTO>(ExecuteDataTable("SelectJustificativaAprovacao", ListaParametros));
        }

        /// <summary>
        /// Uses the same nine parameters as SelectJustificativaAprovacao but runs the export
        /// command and returns the raw table instead of DTOs, keeping every column the command
        /// returns.
        /// </summary>
        public DataSet SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente == null) ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdStatusJustificativa", (IdStatusJustificativa == null) ? null : Geral.ConvertIntArrayToString(IdStatusJustificativa)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // gera tabela na memória e atribui a um dataset
            var dt = ExecuteDataTable("SelectJustificativaAprovacaoExportacao", ListaParametros);
            // The collection initializer calls Tables.Add(dt), so the returned DataSet is named
            // "table" and holds that one table and nothing else.
            return new DataSet("table")
            {
                Tables = { dt }
            };
        }

        /// <summary>
        /// Report variant with the same nine filters; apart from the command name it behaves like
        /// the export method and also returns a single-table DataSet.
        /// </summary>
        public DataSet RelatorioAgendaFacilitiesCronogramaTarefasJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente == null) ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdStatusJustificativa", (IdStatusJustificativa == null) ? null : Geral.ConvertIntArrayToString(IdStatusJustificativa)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // gera tabela na memória e atribui a um dataset
            var dt = ExecuteDataTable("RelatorioAgendaFacilitiesCronogramaTarefasJustificativa", ListaParametros);
            return new DataSet("table")
            {
                Tables = { dt }
            };
        }

        /// <summary>
        /// Returns the first mapped row for the id, or null when the command returns no rows, so
        /// callers must check the result before using it.
        /// </summary>
        public AgendaFacilitiesCronogramaTarefasJustificativaDTO SelectJustificativaAprovacaoPorId(int IdAgendaFacilitiesCronogramaTarefasJustificativa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAgendaFacilitiesCronogramaTarefasJustificativa", IdAgendaFacilitiesCronogramaTarefasJustificativa));

            return Geral.ToList<AgendaFacilitiesCronogramaTarefasJustificativaDTO>(ExecuteDataTable("SelectJustificativaAprovacaoPorId", ListaParametros)).FirstOrDefault();
        }

        /// <summary>
        /// Approves or rejects a justification. Only JustificativaAprovador, IdUsuarioAprovador and
        /// IdStatus are copied from the DTO onto the stored entity; every other DTO field is
        /// ignored. The approval and update times are then stamped and the entity is saved.
        /// </summary>
        public void AprovarReprovarAgendaFacilitiesCronogramaTarefasJustificativa(AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa)
        {
            using (Context ct = new Context())
            {
                // If no entity has the given Id, FirstOrDefault yields null and the next
                // assignment throws NullReferenceException before anything is saved.
                var Entidade = ct.AgendaFacilitiesCronogramaTarefasJustificativa.FirstOrDefault(f => f.Id == AgendaFacilitiesCronogramaTarefasJustificativa.Id);

                Entidade.JustificativaAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.JustificativaAprovador;
                Entidade.IdUsuarioAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuarioAprovador;
                Entidade.IdStatus = AgendaFacilitiesCronogramaTarefasJustificativa.IdStatus;
                // Convert.ToDateTime given a DateTime returns it unchanged, so the pt-br format
                // has no effect and the stored value is the server's local time. The two separate
                // DateTime.Now reads on these lines can differ by a few ticks.
                Entidade.DataAprovador = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                // Save is inherited and is called while the Context that loaded the entity is
                // still open.
                Save(Entidade);
            }
        }

        /// <summary>
        /// Returns the rows for one justification id as a single-table DataSet named "table", not
        /// as a DTO.
        /// </summary>
        public DataSet SelectObjetoAgendaFacilitiesCronogramaTarefasJustificativa(int idAgendaJutificativa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAgendaFacilitiesCronogramaTarefasJustificativa", idAgendaJutificativa));

            // gera tabela na memória e atribui a um dataset
            var dt = ExecuteDataTable("SelectObjetoAgendaFacilitiesCronogramaTarefasJustificativa", ListaParametros);
            return new DataSet("table")
            {
                Tables = { dt }
            };
        }

        /// <summary>
        /// Performs the same steps as
        /// AprovarReprovarAgendaFacilitiesCronogramaTarefasJustificativa: the same three copied
        /// fields, the same timestamps, and the same exception when the Id matches no entity.
        /// </summary>
        public void AprovarReprovarAgendaJustificativa(AgendaFacilitiesCronogramaTarefasJustificativaDTO agendaJustificativa)
        {
            using (Context ct = new Context())
            {
                var Entidade = ct.AgendaFacilitiesCronogramaTarefasJustificativa.FirstOrDefault(f => f.Id == agendaJustificativa.Id);

                Entidade.JustificativaAprovador = agendaJustificativa.JustificativaAprovador;
                Entidade.IdUsuarioAprovador = agendaJustificativa.IdUsuarioAprovador;
                Entidade.IdStatus = agendaJustificativa.IdStatus;
                Entidade.DataAprovador = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                Save(Entidade);
            }
        }

        /// <summary>
        /// Location ids arrive as strings and are joined by Geral.ConvertStringArrayToString. The
        /// command run is SelectRelatorioAgendaCronogramaJustificativa, whose name differs from
        /// this method's, so search for that name when tracing it.
        /// </summary>
        public DataSet RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null) ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdLocais", (IdLocais == null) ? null : Geral.ConvertStringArrayToString(IdLocais)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null) ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));


            // gera tabela na memória e atribui a um dataset
            var dt = ExecuteDataTable("SelectRelatorioAgendaCronogramaJustificativa", ListaParametros);
            return new DataSet("table")
            {
                Tables = { dt }
            };
        }

    }
}
