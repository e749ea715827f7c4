using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// A note on one question of an evaluation status.
    /// </summary>
    public class AvaliacaoStatusQuestionario : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int IdQuestionario { get; set; }
        public string Observacao { get; set; }
    }
}
