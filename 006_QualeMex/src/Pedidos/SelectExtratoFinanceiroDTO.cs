/*
 * Flat form of ExtratoFinanceiroDTO: the four credit header fields and the five detail fields sit
 * together, so each object puts the header values beside one detail's values.
 */
using System;

namespace QualeMex.Pedidos
{
    public class SelectExtratoFinanceiroDTO
    {
        #region Propriedades

        public int IdCliente { get; set; }

        public decimal CreditoAprovado { get; set; }

        public decimal CreditoUtilizado { get; set; }

        public decimal CreditoDisponivel { get; set; }

        public string FormaPagamento { get; set; }

        public string NumeroPedido { get; set; }

        public DateTime DataVencimento { get; set; }

        public string Status { get; set; }

        public decimal Valor { get; set; }
        #endregion
    }
}
