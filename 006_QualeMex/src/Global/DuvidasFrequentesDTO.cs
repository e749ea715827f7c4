using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Frequently asked question under a subject.
    /// </summary>
    public class DuvidasFrequentesDTO
    {
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Titulo { get; set; }
    }
}
