/*
 * Entity that places a UsuarioCliente pair on an Agenda. OrdemVisita gives its position, and
 * TipoAgendaRoteiro is a required Valor.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioClienteAgenda : BaseEntidade
    {
        public int IdUsuarioCliente { get; set; }
        [ForeignKey("IdUsuarioCliente")]
        public virtual UsuarioCliente UsuarioCliente { get; set; }
        public int IdAgenda { get; set; }
        [ForeignKey("IdAgenda")]
        public virtual Agenda Agenda { get; set; }
        /// <summary>
        /// OrdemVisita is a plain int, and its uniqueness within an Agenda is not enforced here.
        /// </summary>
        public int OrdemVisita { get; set; }
        public int IdTipoAgendaRoteiro { get; set; }
        [ForeignKey("IdTipoAgendaRoteiro")]
        public virtual Valor TipoAgendaRoteiro { get; set; }
    }
}
