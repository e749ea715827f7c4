namespace QualeMex.Avaliacoes
{
    public class AvaliacaoPesquisaOnlineDTO
    {
        public string Cliente { get; set; }
        public string Executor { get; set; }
        public string TipoStatusAvaliacao { get; set; }
    }
}
