/*
 * Holds the approved credit amount for one Cliente, linked through a required IdCliente key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Clientes;

namespace WellaNix.Pedidos
{
    public class LimiteCredito : BaseEntidade
    {
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public decimal CreditoAprovado { get; set; }
    }
}
