namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Row of SelectAvaliacaoPesquisaOnlinePDF; no caller reads a column of it.
    /// </summary>
    public class AvaliacaoPesquisaOnlinePDFDTO
    {
    }
}
