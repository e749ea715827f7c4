using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteEmail row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteEmail : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string Email { get; set; }
    }
}
