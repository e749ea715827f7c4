namespace QualeMex.Global
{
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
