using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteProspeccaoQuestionarioItem row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteProspeccaoQuestionarioItem : BaseEntidade
    {
        public int IdClienteProspeccaoQuestionario { get; set; }
        public int? IdItem { get; set; }
        public string GUID { get; set; }
    }
}
