using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Indicator of the ideal point-of-sale return with its values.
    /// </summary>
    public class AvaliacaoRetornoPDVIdealIndicadoresDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdIndicador { get; set; }
        public string Descricao { get; set; }
        public List<AvaliacaoRetornoPDVIdealValorIndicadoresDTO> ListaValorIndicador { get; set; }
        public int Ordem { get; set; }
    }
}
