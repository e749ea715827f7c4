/*
 * Ties a questionnaire and criterion to a main questionnaire together with a criterion type, using
 * four int ids that default to zero.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class QuestionarioHierarquiaDTO : BaseDTO
    {
        #region Campos
        [CampoApp]
        public int IdQuestionarioPrincipal { get; set; }
        [CampoApp]
        public int IdTipoCriterio { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public int IdCriterio { get; set; }
        #endregion
    }
}
