using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteReferenciaComercial row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteReferenciaComercial : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdReferenciaComercial { get; set; }
    }
}
