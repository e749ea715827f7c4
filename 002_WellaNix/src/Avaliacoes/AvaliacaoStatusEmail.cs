using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// AvaliacaoStatusEmail row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AvaliacaoStatusEmail : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int IdContato { get; set; }
    }
}
