using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// The app status of a client.
    /// </summary>
    public class ClienteStatusApp : BaseEntidade
    {
        public int IdCliente { get; set; }
    }
}
