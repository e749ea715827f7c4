using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Flat row of the ideal point-of-sale return: descriptions (IdTipo 2) and indicator values
    /// (IdTipo 1), regrouped by the repository.
    /// </summary>
    public class AvaliacaoRetornoPDVIdealDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdIndicador { get; set; }
        public int IdTipo { get; set; }
        public int? IdTipoIndicador { get; set; }
        public string Descricao { get; set; }
        public List<AvaliacaoRetornoPDVIdealDescricoesDTO> ListaDescricoes { get; set; }
        public List<AvaliacaoRetornoPDVIdealIndicadoresDTO> ListaIndicadores { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public string TipoMensagemNota { get; set; }
        public string TipoPesoValorRetorno { get; set; }
        public string TipoResultadoNota { get; set; }
        public decimal Valor { get; set; }
    }
}
