namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a directorate import.
    /// </summary>
    public class CargaDiretoriaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
