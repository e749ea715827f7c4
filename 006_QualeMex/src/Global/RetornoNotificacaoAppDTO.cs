namespace QualeMex.Global
{
    public class RetornoNotificacaoAppDTO
    {
    }
}
