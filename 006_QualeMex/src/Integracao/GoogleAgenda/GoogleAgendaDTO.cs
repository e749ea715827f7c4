/*
 * Holds one agenda entry; Data is nullable, so an entry may carry no date.
 */
using System;

namespace QualeMex.Integracao.GoogleAgenda
{
    public class GoogleAgendaDTO
    {
        public string IdUsuarioClienteAgenda { get; set; }
        public string Descricao { get; set; }
        public string Email { get; set; }
        public DateTime? Data { get; set; }
    }
}
