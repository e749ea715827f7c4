namespace QualeMex.Global
{
    /// <summary>
    /// One breakdown line of a home-page indicator.
    /// </summary>
    public class IndicadorHomeDetalheDTO
    {
        public string ClasseCor { get; set; }
        public int Quantidade { get; set; }
        public string Tipo { get; set; }
    }
}
