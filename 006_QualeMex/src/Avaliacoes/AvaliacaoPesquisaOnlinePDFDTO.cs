namespace QualeMex.Avaliacoes
{
    public class AvaliacaoPesquisaOnlinePDFDTO
    {
    }
}
