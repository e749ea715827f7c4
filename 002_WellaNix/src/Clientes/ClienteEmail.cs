using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// An e-mail address of a client.
    /// </summary>
    public class ClienteEmail : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string Email { get; set; }
    }
}
