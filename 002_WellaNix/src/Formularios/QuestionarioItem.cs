using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Formularios
{
    /// <summary>
    /// QuestionarioItem row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class QuestionarioItem : BaseEntidade
    {
        public int IdQuestionario { get; set; }
        public int? IdItem { get; set; }
        public int? IdProduto { get; set; }
        public decimal Pontuacao { get; set; }
        public int? Ordem { get; set; }
    }
}
