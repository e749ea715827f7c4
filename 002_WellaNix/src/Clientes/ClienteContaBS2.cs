using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteContaBS2 row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteContaBS2 : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string Chave { get; set; }
    }
}
