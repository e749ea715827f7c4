namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a brand import.
    /// </summary>
    public class CargaMarcaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
