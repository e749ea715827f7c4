/*
 * Flat record of one task for a user, keyed by IdFacilitiesCronogramaTarefa, with the date and the
 * time held as strings.
 */
using QualeMex.Base;

namespace QualeMex.Relatorios
{
    public class RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO    
    {
        public int IdFacilitiesCronogramaTarefa { get; set; }
        public string DataReferencia { get; set; }
        public string Usuario { get; set; }
        public string Tarefa { get; set; }
        public string HorarioTarefa { get; set; }
    }
}
