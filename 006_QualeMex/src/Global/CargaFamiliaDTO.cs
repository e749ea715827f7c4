namespace QualeMex.Global
{
    public class CargaFamiliaDTO
    {
    }
}
