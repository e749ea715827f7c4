/*
 * A single question and its answer, both plain strings, within a client's coaching detail.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.MeusResultados
{
    public class CoachingMensalDetalheQuestionarioDTO
    {
        [CampoApp()]
        public string Questionario { get; set; }
        [CampoApp()]
        public string Resposta { get; set; }
    }
}
