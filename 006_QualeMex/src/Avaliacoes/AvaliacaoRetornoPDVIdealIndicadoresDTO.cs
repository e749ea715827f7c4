using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoRetornoPDVIdealIndicadoresDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdIndicador { get; set; }
        public string Descricao { get; set; }
        public List<AvaliacaoRetornoPDVIdealValorIndicadoresDTO> ListaValorIndicador { get; set; }
        public int Ordem { get; set; }
    }
}
