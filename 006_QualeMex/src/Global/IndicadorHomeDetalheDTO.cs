namespace QualeMex.Global
{
    public class IndicadorHomeDetalheDTO
    {
        public string ClasseCor { get; set; }
        public int Quantidade { get; set; }
        public string Tipo { get; set; }
    }
}
