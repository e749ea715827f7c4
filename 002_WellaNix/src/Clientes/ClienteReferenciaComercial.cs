using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to a trade reference.
    /// </summary>
    public class ClienteReferenciaComercial : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdReferenciaComercial { get; set; }
    }
}
