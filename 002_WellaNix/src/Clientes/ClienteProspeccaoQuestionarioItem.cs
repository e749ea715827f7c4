using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// An item answer under a prospecting question.
    /// </summary>
    public class ClienteProspeccaoQuestionarioItem : BaseEntidade
    {
        public int IdClienteProspeccaoQuestionario { get; set; }
        public int? IdItem { get; set; }
        public string GUID { get; set; }
    }
}
