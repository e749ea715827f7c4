/*
 * Describes one justification entered against a facilities schedule task inside an agenda,
 * together with its approval outcome. Each id travels with its display text, such as IdUsuario
 * with Usuario and IdStatus with Status.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Global
{
    public class AgendaFacilitiesCronogramaTarefasJustificativaDTO : BaseDTO
    {
        public int IdAgenda { get; set; }
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public int IdFacilitiesCronogramaTarefas { get; set; }
        public string Tarefa { get; set; }
        public string Justificativa { get; set; }
        public string TipoJustificativa { get; set; }
        public int IdTipoAgendaJustificativa { get; set; }
        public string TipoAgendaJustificativa { get; set; }
        /// <summary>
        /// The approver id, status and approval date are nullable, so an undecided justification
        /// can carry no approver, no status and no DataAprovador.
        /// </summary>
        public int? IdUsuarioAprovador { get; set; }
        public string UsuarioAprovador { get; set; }
        public int? IdStatus { get; set; }
        public int? IdUsuarioLogado { get; set; }
        public string Status { get; set; }
        public string JustificativaAprovador { get; set; }
        public DateTime? DataAprovador { get; set; }
    }
}
