using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Formularios
{
    /// <summary>
    /// Makes a question depend on a criterion of a main question.
    /// </summary>
    public class QuestionarioHierarquia : BaseEntidade
    {
        public int IdQuestionarioPrincipal { get; set; }
        public int IdTipoCriterio { get; set; }
        public int IdQuestionario { get; set; }
        public int IdCriterio { get; set; }
    }
}
