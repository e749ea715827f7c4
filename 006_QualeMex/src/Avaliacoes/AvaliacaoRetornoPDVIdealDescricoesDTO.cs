namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Description line of the ideal point-of-sale return.
    /// </summary>
    public class AvaliacaoRetornoPDVIdealDescricoesDTO
    {
        public int? IdTipoIndicador { get; set; }
        public string Descricao { get; set; }
        public int Ordem { get; set; }
        public string TipoMensagemNota { get; set; }
        public string TipoResultadoNota { get; set; }
        public decimal Valor { get; set; }
    }
}
