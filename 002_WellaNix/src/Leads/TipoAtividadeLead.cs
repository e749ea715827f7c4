using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// A kind of lead activity.
    /// </summary>
    public class TipoAtividadeLead : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdAtividadeLead { get; set; }
        public string Icone { get; set; }
    }
}
