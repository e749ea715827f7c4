namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a product family import.
    /// </summary>
    public class CargaFamiliaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
