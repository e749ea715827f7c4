using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteContato row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteContato : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdContato { get; set; }
    }
}
