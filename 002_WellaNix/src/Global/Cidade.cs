using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// Cidade row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Cidade : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdEstado { get; set; }
        [ForeignKey("IdEstado")]
        public virtual Estado Estado { get; set; }
    }
}
