namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of an agenda import; user and client are found by CPF, code or CNPJ.
    /// </summary>
    public class CargaAgendaDTO
    {
        public int IdEmpresa { get; set; }
        public string CNPJ_Cliente { get; set; }
        public string CPF_Usuario { get; set; }
        public string Cod_Cliente { get; set; }
        public string Data { get; set; }
        public string Funcionalidade { get; set; }
        public int Ordem { get; set; }
    }
}
