/*
 * Describes one day for a user: deslocamento id, date, expected, worked and difference hours,
 * status, weekday and user name. Every field is a string except the id.
 */
namespace QualeMex.PontoEletronico
{
    public class PontoEletronicoUsuarioDetalheDTO
    {
        public int IdDeslocamento { get; set; }
        public string Data { get; set; }
        public string HorasPrevistas { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string Diferenca { get; set; }
        public string StatusDeslocamento { get; set; }
        public string DiaSemanaTrabalhado { get; set; }
        public string Usuario { get; set; }
    }
}
