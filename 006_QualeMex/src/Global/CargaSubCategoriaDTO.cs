namespace QualeMex.Global
{
    public class CargaSubCategoriaDTO
    {
    }
}
