namespace QualeMex.Avaliacoes
{
    public class AvaliacaoRetornoDetalhadoQuestionarioDTO
    {
    }
}
