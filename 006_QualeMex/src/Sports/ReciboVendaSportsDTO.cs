namespace QualeMex.Sports
{
    public class ReciboVendaSportsDTO
    {
    }
}
