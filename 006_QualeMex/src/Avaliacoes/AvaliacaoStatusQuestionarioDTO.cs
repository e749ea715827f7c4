/*
 * Attaches an observation to one questionnaire within an evaluation, identified by the two ids.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoStatusQuestionarioDTO : BaseDTO
    {
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public String Observacao { get; set; }
    }
}
