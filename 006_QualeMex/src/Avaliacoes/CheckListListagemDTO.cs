namespace QualeMex.Avaliacoes
{
    public class CheckListListagemDTO
    {
    }
}
