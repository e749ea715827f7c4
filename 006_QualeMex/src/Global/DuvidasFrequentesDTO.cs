using QualeMex.Base;

namespace QualeMex.Global
{
    public class DuvidasFrequentesDTO : BaseDTO
    {
        public int IdAssuntoDuvidasFrequentes { get; set; }
        public int IdTipoArea { get; set; }
        public string Descricao { get; set; }
        public string Titulo { get; set; }
    }
}
