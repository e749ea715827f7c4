using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteStatusApp row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteStatusApp : BaseEntidade
    {
        public int IdCliente { get; set; }
    }
}
