/*
 * Holds visits, completed visits and a percentage, all as ready-to-show strings.
 */
namespace QualeMex.Graficos.Selsara
{
    public class RetornoIndicadoresSelsaraDTO
    {
        public string Visitas { get; set; }
        public string Realizadas { get; set; }
        public string Porcentagem { get; set; }
    }
}
