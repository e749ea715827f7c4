namespace QualeMex.Global
{
    /// <summary>
    /// Flat row of states with their cities.
    /// </summary>
    public class SelectEstadoDTO
    {
        public int IdCidade { get; set; }
        public int IdEstado { get; set; }
        public string NomeCidade { get; set; }
        public string NomeEstado { get; set; }
        public string UF { get; set; }
    }
}
