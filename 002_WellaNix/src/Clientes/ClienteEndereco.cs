using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteEndereco row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteEndereco : BaseEntidade
    {
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public int IdEndereco { get; set; }
        [ForeignKey("IdEndereco")]
        public virtual Endereco Endereco { get; set; }
    }
}
