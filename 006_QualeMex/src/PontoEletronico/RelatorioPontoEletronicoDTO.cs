/*
 * Holds a report row with a user's id, name, and expected, worked and difference hours, with the
 * hours kept as strings.
 */
namespace QualeMex.PontoEletronico
{
    public class RelatorioPontoEletronicoDTO
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string HorasPrevistas { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string Diferenca { get; set; }
    }
}
