using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to a contact.
    /// </summary>
    public class ClienteContato : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdContato { get; set; }
    }
}
