/*
 * A reduced criterion row for a questionnaire, with text, decimal score and correctness flag but
 * no criterion id or type, all marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class QuestionarioCriterioSportsDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdQuestionario { get; set; }

        [CampoApp]
        public string Criterio { get; set; }

        [CampoApp]
        public decimal Pontuacao { get; set; }

        [CampoApp]
        public bool Correta { get; set; }

        #endregion
    }
}
