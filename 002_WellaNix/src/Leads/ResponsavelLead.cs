using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// A person responsible for a lead, in order.
    /// </summary>
    public class ResponsavelLead : BaseEntidade
    {
        public int IdLead { get; set; }
        public int IdResponsavel { get; set; }
        public string Nome { get; set; }
        public string Imagem { get; set; }
        public int Ordem { get; set; }
    }
}
