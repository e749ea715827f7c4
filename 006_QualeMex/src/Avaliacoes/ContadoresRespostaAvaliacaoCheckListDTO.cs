namespace QualeMex.Avaliacoes
{
    public class ContadoresRespostaAvaliacaoCheckListDTO
    {
    }
}
