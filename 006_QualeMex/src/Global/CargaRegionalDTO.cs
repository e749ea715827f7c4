namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a regional import; directorate and channel are found by code.
    /// </summary>
    public class CargaRegionalDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Codigo_Canal { get; set; }
        public string Codigo_Diretoria { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
