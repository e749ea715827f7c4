/*
 * Pairs a questionnaire id with its RealizadoDia flag, both marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class SelectQuestionarioRealizadoDiaDTO
    {

        [CampoApp]
        public int IdQuestionario { get; set; }

        [CampoApp]
        public bool RealizadoDia { get; set; }

    }
}
