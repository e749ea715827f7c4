/*
 * Places one schedule task on a user's agenda for a reference date, with order and agenda type.
 * DataReferencia is a DateTime, but DiaMes is a separate string that nothing here keeps consistent
 * with it.
 */
using System;

namespace QualeMex.ServicosFacilities
{
    public class AgendaCronogramaDTO
    {
        public int IdFacilitiesCronogramaTarefasAgenda { get; set; }
        public int IdUsuario { get; set; }
        public int IdFacilitiesCronogramaTarefas { get; set; }
        public DateTime DataReferencia { get; set; }
        public string DiaMes { get; set; }
        public int Ordem { get; set; }
        public string Tarefa { get; set; }
        public int IdTipoAgendaRoteiro { get; set; }
    }
}
