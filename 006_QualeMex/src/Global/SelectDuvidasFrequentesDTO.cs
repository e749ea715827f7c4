namespace QualeMex.Global
{
    public class SelectDuvidasFrequentesDTO
    {
        public string Assunto { get; set; }
        public string Descricao { get; set; }
        public string Titulo { get; set; }
    }
}
