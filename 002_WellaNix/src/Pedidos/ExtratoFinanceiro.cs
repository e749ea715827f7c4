/*
 * Records one financial entry for a Cliente with its due date, amount and status.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class ExtratoFinanceiro : BaseEntidade
    {        
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        /// <summary>
        /// FormaPagamento here and NumeroPedido below are plain strings, not keys to the
        /// FormaPagamento or Pedido entities.
        /// </summary>
        public string FormaPagamento { get; set; }
        public DateTime Vencimento { get; set; }

        public string NumeroPedido { get; set; }
        public decimal Valor { get; set; }
        public string Status { get; set; }        
    }
}
