/*
 * Holds one day row for a PDF time report: user id, date, expected, worked and difference hours,
 * and the start and end of the shift and of lunch. Every field is a string except the id.
 */
namespace QualeMex.PontoEletronico
{
    public class PontoEletronicoPDFDTO
    {
        public int IdUsuario { get; set; }
        public string Data { get; set; }
        public string Previstas { get; set; }
        public string Trabalhadas { get; set; }
        public string Diferenca { get; set; }
        public string InicioTurno { get; set; }
        public string InicioAlmoco { get; set; }
        public string TerminoAlmoco { get; set; }
        public string TerminoTurno { get; set; }
    }
}
