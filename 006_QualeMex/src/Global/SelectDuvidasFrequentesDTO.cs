namespace QualeMex.Global
{
    /// <summary>
    /// Flat row of questions under their subjects.
    /// </summary>
    public class SelectDuvidasFrequentesDTO
    {
        public string Assunto { get; set; }
        public string Descricao { get; set; }
        public string Titulo { get; set; }
    }
}
