using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// A phase a lead goes through.
    /// </summary>
    public class TipoFaseLead : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
