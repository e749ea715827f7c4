/*
 * Entity for a justification tied to an agenda, a user and a scheduled task, holding the task
 * text, justification text and type, plus the approval fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A justification for a scheduled facilities task not done, and its approval.
    /// </summary>
    public class AgendaFacilitiesCronogramaTarefasJustificativa : BaseEntidade
    {
        public int IdAgenda { get; set; }
        public int IdUsuario { get; set; }
        public int IdFacilitiesCronogramaTarefas { get; set; }
        public string Tarefa { get; set; }
        public string Justificativa { get; set; }
        public string TipoJustificativa { get; set; }
        public int IdTipoAgendaJustificativa { get; set; }
        /// <summary>
        /// Approver, status, logged user, approver text and approval date are all nullable, so a
        /// row can be saved before any of them are filled.
        /// </summary>
        public int? IdUsuarioAprovador { get; set; }
        public int? IdStatus { get; set; }
        public int? IdUsuarioLogado { get; set; }
        public string JustificativaAprovador { get; set; }
        public DateTime? DataAprovador { get; set; }
    }
}
