namespace QualeMex.Global
{
    public class DiasMesDTO
    {
    }
}
