namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a product import; brand and subcategory are found by code.
    /// </summary>
    public class CargaProdutoDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string CodigoBarra { get; set; }
        public string Codigo_Marca { get; set; }
        public string Codigo_SubCategoria { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
        public decimal Peso { get; set; }
    }
}
