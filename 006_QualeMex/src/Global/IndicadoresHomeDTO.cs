using System.Collections.Generic;

namespace QualeMex.Global
{
    /// <summary>
    /// Home-page indicator with its breakdown; SelectIndicadoresHome returns one flat row per
    /// indicator and detail.
    /// </summary>
    public class IndicadoresHomeDTO
    {
        public string ClasseCor { get; set; }
        public List<IndicadorHomeDetalheDTO> ListaIndicadorHomeDetalhe { get; set; }
        public int Quantidade { get; set; }
        public string Tipo { get; set; }
        public string TipoIndicador { get; set; }
        public int Total { get; set; }
    }
}
