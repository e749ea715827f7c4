/*
 * Holds a user id, a client id and a reference date, none of them nullable.
 */
using System;

namespace QualeMex.Integracao.IS
{
    public class AgendaISDTO
    {
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public DateTime DataReferencia { get; set; }
    }
}
