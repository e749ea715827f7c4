using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// TipoFaseLead row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class TipoFaseLead : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
