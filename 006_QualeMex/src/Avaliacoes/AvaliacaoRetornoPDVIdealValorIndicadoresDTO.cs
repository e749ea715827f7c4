namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// One value of an indicator of the ideal point-of-sale return.
    /// </summary>
    public class AvaliacaoRetornoPDVIdealValorIndicadoresDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdIndicador { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public string TipoPesoValorRetorno { get; set; }
        public decimal Valor { get; set; }
    }
}
