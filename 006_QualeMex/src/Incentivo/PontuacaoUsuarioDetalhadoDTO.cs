/*
 * One entry of the detailed score list: the points earned under a named indicator.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Incentivo
{
    public class PontuacaoUsuarioDetalhadoDTO
    {
        [CampoApp]
        public decimal Pontuacao { get; set; }
        [CampoApp]
        public string Indicador { get; set; }
    }
}
