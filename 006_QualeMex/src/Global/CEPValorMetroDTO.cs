/*
 * Maps a CEP string to a decimal per-metre value, with both fields tagged [CampoApp].
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class CEPValorMetroDTO
    {
        [CampoApp]
        public string CEP { get; set; }
        [CampoApp]
        public decimal ValorMetro { get; set; }
    }
}
