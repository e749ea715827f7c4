/*
 * Justification a user gives for a client on a route, plus the approver's user id, status, reply
 * and date. The approver fields are nullable, so a justification can exist with no approval data.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Roteirizacao
{
    public class RotaJustificativaDTO : BaseDTO
    {
        public int IdRota { get; set; }
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public string Justificativa { get; set; }
        public int IdJsonRetorno { get; set; }
        public Nullable<int> IdUsuarioAprovador { get; set; }
        public Nullable<int> IdStatus { get; set; }
        public string JustificativaAprovador { get; set; }
        public Nullable<DateTime> DataAprovador { get; set; }
    }
}
