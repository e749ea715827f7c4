using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to a product group.
    /// </summary>
    public class ClienteGrupoProduto : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdGrupoProduto { get; set; }
    }
}
