namespace QualeMex.Avaliacoes
{
    public class ProcessoContadoresDTO
    {
    }
}
