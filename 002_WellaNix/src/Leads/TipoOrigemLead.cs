using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// Where a lead comes from.
    /// </summary>
    public class TipoOrigemLead : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdTipoOrigemLead { get; set; }
    }
}
