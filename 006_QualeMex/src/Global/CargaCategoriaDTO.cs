namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a category import; the family is found by Codigo_Familia.
    /// </summary>
    public class CargaCategoriaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Codigo_Familia { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
