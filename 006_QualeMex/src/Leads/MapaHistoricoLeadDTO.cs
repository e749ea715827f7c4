/*
 * Holds a slim view of a lead history entry for a map, using the HistoricoLeadDTO fields for
 * description, type, dates, status flags, coordinates and icon.
 */
namespace QualeMex.Leads
{
    public class MapaHistoricoLeadDTO
    {
        public string Descricao { get; set; }
        public string TipoAtividadeLead { get; set; }
        public string DataAgendamento { get; set; }
        public string DataRealizacao { get; set; }
        public bool Realizado { get; set; }
        public bool Atrasado { get; set; }
        public bool Agendado { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string IconeTipoAtividadeLead { get; set; }

    }
}
