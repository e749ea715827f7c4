/*
 * Links a criterion to a questionnaire and carries its text, score, correctness flag, criterion
 * type and description, all marked CampoApp. Pontuacao is decimal, so a fractional score such as
 * 0.5 keeps an exact base-ten value.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class QuestionarioCriterioDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdQuestionario { get; set; }

        [CampoApp]
        public int IdCriterio { get; set; }

        [CampoApp]
        public string Criterio { get; set; }

        [CampoApp]
        public decimal Pontuacao { get; set; }

        [CampoApp]
        public bool Correta { get; set; }

        [CampoApp]
        public int IdTipoCriterio { get; set; }

        [CampoApp]
        public string Descricao { get; set; }


        #endregion

    }
}
