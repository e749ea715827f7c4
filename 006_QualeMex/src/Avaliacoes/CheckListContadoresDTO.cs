namespace QualeMex.Avaliacoes
{
    public class CheckListContadoresDTO
    {
    }
}
