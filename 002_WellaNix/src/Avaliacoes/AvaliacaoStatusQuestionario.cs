using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// AvaliacaoStatusQuestionario row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AvaliacaoStatusQuestionario : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int IdQuestionario { get; set; }
        public string Observacao { get; set; }
    }
}
