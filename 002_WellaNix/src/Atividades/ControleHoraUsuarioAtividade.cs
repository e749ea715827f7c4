/*
 * Entity for hours a user logs against a process activity. It pairs the logged process and
 * activity with a second set of request fields: requester, requested user, status, date and the
 * process and activity of the request.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// Hours a user logs against an activity of a process, and the request behind them.
    /// </summary>
    public class ControleHoraUsuarioAtividade : BaseEntidade
    {
        public int IdProcesso { get; set; }
        public int IdAtividade { get; set; }
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// The reference date is held as text, so its format and any ordering depend on whoever
        /// writes it, not on a date type.
        /// </summary>
        public string DataReferencia { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public int IdTipoStatusHorasUsuario { get; set; }
        public DateTime DataSolicitacao { get; set; }
        public int IdUsuarioSolicitado { get; set; }
        public int IdUsuarioSolicitou { get; set; }
        /// <summary>
        /// This flag has no logic in this class and is false when not set.
        /// </summary>
        public bool MostraBotao { get; set; }
        public int IdProcessoSolicitacao { get; set; }
        public int IdAtividadeSolicitacao { get; set; }
    }
}
