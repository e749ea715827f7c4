using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// The BS2 account key of a client.
    /// </summary>
    public class ClienteContaBS2 : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string Chave { get; set; }
    }
}
