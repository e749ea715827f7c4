using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// TipoOrigemLead row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class TipoOrigemLead : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdTipoOrigemLead { get; set; }
    }
}
