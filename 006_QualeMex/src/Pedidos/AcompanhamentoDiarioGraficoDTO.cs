/*
 * Holds one point keyed by the integer Dia with four decimal amounts; it has no logic, so Total,
 * Media and Tendencia are set by whoever fills it.
 */
namespace QualeMex.Pedidos
{
    #region AcompanhamentoDiarioGraficoDTO

    public class AcompanhamentoDiarioGraficoDTO
    {
        #region Propriedades
        public int Dia { get; set; }
        public decimal Valor { get; set; }
        public decimal Total { get; set; }
        public decimal Media { get; set; }
        public decimal Tendencia { get; set; }

        #endregion Propriedades
    }
    #endregion AcompanhamentoDiarioGraficoDTO
}
