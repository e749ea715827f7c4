namespace QualeMex.Avaliacoes
{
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
