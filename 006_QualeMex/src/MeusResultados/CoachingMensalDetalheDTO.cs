/*
 * Groups one evaluation's answers by client: the evaluation id, the client's id, code and name,
 * and a list of question-and-answer pairs.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.MeusResultados
{
    public class CoachingMensalDetalheDTO
    {
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public string CodCliente { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public List<CoachingMensalDetalheQuestionarioDTO> ListaCoachingMensalDetalheQuestionario { get; set; }
    }
}
