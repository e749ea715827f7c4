namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Online survey row from SelectAvaliacaoPesquisaOnline; the status e-mail reads the
    /// executor, client and status names.
    /// </summary>
    public class AvaliacaoPesquisaOnlineDTO
    {
        public string Cliente { get; set; }
        public string Executor { get; set; }
        public string TipoStatusAvaliacao { get; set; }
    }
}
