/*
 * Holds one boleto for a student, with the due date, link and formatted amount all kept as
 * display-ready strings.
 */
namespace QualeMex.Graficos.Dorvolix
{
    public class IndicadorInadimplenteBoletoDTO
    {
        public int IdAluno { get; set; }
        public string Vencimento { get; set; }
        public string Link { get; set; }
        public string ValorFormatado { get; set; }
    }
}
