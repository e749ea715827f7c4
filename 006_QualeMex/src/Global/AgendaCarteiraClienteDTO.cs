/*
 * Plain data holder linking a user and a client to a reference date, a visit order and a route
 * type id; it has no base type and no logic.
 */
using System;

namespace QualeMex.Global
{
    public class AgendaCarteiraClienteDTO
    {
        public int      IdUsuarioClienteAgenda { get; set;  }
        public int      IdUsuario { get; set; }
        public int      IdCliente { get; set; }
        public DateTime DataReferencia { get; set; }
        /// <summary>
        /// DiaMes is a string kept next to DataReferencia, so nothing here keeps the two in step.
        /// </summary>
        public string   DiaMes { get; set; }
        public int      OrdemVisita { get; set; }
        public string   Cliente { get; set; }
        public int      IdTipoAgendaRoteiro { get; set; }
    }
}
