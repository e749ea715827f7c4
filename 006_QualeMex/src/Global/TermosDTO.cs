/*
 * Policy and terms texts on BaseDTO: the three App texts are marked [CampoApp], while the four
 * Plataforma texts, including LGPDPlataforma, are not.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class TermosDTO : BaseDTO
    {
        [CampoApp]
        public string PoliticaPrivacidadeApp { get; set; }
        [CampoApp]
        public string TermosUsoApp { get; set; }
        [CampoApp]
        public string TermosGeraisApp { get; set; }
        public string TermosCookiesPlataforma { get; set; }
        public string PoliticaPrivacidadePlataforma { get; set; }
        public string TermosUsoPlataforma { get; set; }
        public string LGPDPlataforma { get; set; }
    }
}
