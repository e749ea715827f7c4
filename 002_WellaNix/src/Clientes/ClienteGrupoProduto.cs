using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteGrupoProduto row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteGrupoProduto : BaseEntidade
    {
        public int IdCliente { get; set; }
        public int IdGrupoProduto { get; set; }
    }
}
