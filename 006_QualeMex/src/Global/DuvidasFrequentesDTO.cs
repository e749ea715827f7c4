namespace QualeMex.Global
{
    /// <summary>
    /// Frequently asked question under a subject.
    /// </summary>
    public class DuvidasFrequentesDTO
    {
        public string Descricao { get; set; }
        public string Titulo { get; set; }
    }
}
