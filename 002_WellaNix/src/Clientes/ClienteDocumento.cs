using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Sports;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteDocumento row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteDocumento : BaseEntidade
    {
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public int IdDocumento { get; set; }
        [ForeignKey("IdDocumento")]
        public virtual Documento Documento { get; set; }
    }
}
