/*
 * Identifies a form, questionnaire and client with an optional criterion and criterion type plus
 * an int Tipo, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class SelectQuestionarioRealizadoPeriodoDTO
    {

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int IdQuestionario { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public int? IdCriterio { get; set; }

        [CampoApp]
        public int? IdTipoCriterio { get; set; }

        [CampoApp]
        public int Tipo { get; set; }

    }
}
