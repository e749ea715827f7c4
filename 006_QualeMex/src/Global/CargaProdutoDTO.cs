namespace QualeMex.Global
{
    public class CargaProdutoDTO
    {
    }
}
