namespace QualeMex.Avaliacoes
{
    public class ProcessoListagemDTO
    {
    }
}
