using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// A contact that receives the status e-mail of an evaluation.
    /// </summary>
    public class AvaliacaoStatusEmail : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int IdContato { get; set; }
    }
}
