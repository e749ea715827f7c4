/*
 * Entity data for a justification of a missed scheduled visit. The plain int and string fields are
 * filled when the justification is recorded. The approver, status, logged-in user, approver text
 * and approval date are nullable, so they can stay empty before an approval.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A justification for a scheduled client visit not done, and its approval.
    /// </summary>
    public class AgendaJustificativa : BaseEntidade
    {
        public int IdAgenda { get; set; }
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public string Endereco { get; set; }
        public string Justificativa { get; set; }
        public int IdJsonRetorno { get; set; }
        public string TipoJustificativa { get; set; }
        public int IdTipoAgendaJustificativa { get; set; }
        public int? IdUsuarioAprovador { get; set; }
        public int? IdStatus { get; set; }
        public int? IdUsuarioLogado { get; set; }
        public string JustificativaAprovador { get; set; }
        public DateTime? DataAprovador { get; set; }
    }
}
