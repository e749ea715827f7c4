using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Formularios
{
    /// <summary>
    /// An item (product or other) asked about in a question.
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
