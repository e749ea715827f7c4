/*
 * Join entity linking a client to an address; Cliente.ListaClienteEndereco holds these rows.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to an address.
    /// </summary>
    public class ClienteEndereco : BaseEntidade
    {
        public int IdCliente { get; set; }
        /// <summary>
        /// Each ForeignKey binds a navigation to its id, and both ids are required.
        /// </summary>
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public int IdEndereco { get; set; }
        [ForeignKey("IdEndereco")]
        public virtual Endereco Endereco { get; set; }
    }
}
