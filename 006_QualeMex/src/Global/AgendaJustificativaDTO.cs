/*
 * Flattened justification record on BaseDTO in which ids sit beside their display strings
 * (IdUsuario/Usuario, IdCliente/Cliente, IdTipoAgendaJustificativa/TipoAgendaJustificativa), so
 * names and ids are filled separately.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Global
{
    public class AgendaJustificativaDTO : BaseDTO
    {
        public int IdAgenda { get; set; }
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public string Endereco { get; set; }
        public string Justificativa { get; set; }
        public int IdJsonRetorno { get; set; }
        public string TipoJustificativa { get; set; }

        public int IdTipoAgendaJustificativa { get; set; }
        public string TipoAgendaJustificativa { get; set; }

        /// <summary>
        /// The approver, status, logged user and approval date are nullable and stay null until
        /// set, unlike the other ids, which default to 0.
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
