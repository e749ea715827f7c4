namespace QualeMex.Avaliacoes
{
    public class ProcessoImagemDTO
    {
    }
}
