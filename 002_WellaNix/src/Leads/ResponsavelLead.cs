using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// ResponsavelLead row; its columns are the fields that its callers and its DTO use.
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
