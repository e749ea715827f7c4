using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Formularios
{
    /// <summary>
    /// QuestionarioHierarquia row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class QuestionarioHierarquia : BaseEntidade
    {
        public int IdQuestionarioPrincipal { get; set; }
        public int IdTipoCriterio { get; set; }
        public int IdQuestionario { get; set; }
        public int IdCriterio { get; set; }
    }
}
