namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a branch import; the regional is found by Codigo_Regional.
    /// </summary>
    public class CargaFilialDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Codigo_Regional { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
