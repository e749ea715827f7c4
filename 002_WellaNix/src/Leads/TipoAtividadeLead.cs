using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// TipoAtividadeLead row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class TipoAtividadeLead : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdAtividadeLead { get; set; }
        public string Icone { get; set; }
    }
}
