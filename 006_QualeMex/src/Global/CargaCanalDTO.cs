namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a channel import.
    /// </summary>
    public class CargaCanalDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
