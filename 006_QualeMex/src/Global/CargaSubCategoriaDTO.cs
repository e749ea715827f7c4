namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a subcategory import; the category is found by Codigo_Categoria.
    /// </summary>
    public class CargaSubCategoriaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Codigo_Categoria { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
