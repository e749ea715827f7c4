namespace QualeMex.Sports
{
    /// <summary>
    /// Sale receipt as the repository returns it: the first row of the procedure
    /// SelectVendaSportsReciboPorIdVenda, whose columns SelectVendaSportsReciboPorIdVenda holds.
    /// </summary>
    public class ReciboVendaSportsDTO : SelectVendaSportsReciboPorIdVenda
    {
    }
}
