/*
 * Flat form of PedidoResumidoDTO with PedidoDetalhadoDTO: header strings and the three pedido
 * totals sit beside one detail line's amounts.
 */
namespace QualeMex.Pedidos
{
    public class SelectPedidoExtratoDTO
    {
        #region Propriedades

        public string NumeroPedido { get; set; }

        public string Usuario { get; set; }

        public string Cliente { get; set; }

        public string CNPJCliente { get; set; }

        public string Data { get; set; }

        public string Pagamento { get; set; }

        /// <summary>
        /// Header totals carry a Pedido suffix here so they don't collide with the detail-level
        /// ValorTotal, ValorTotalComDesconto and DescontoTotal below, names PedidoResumidoDTO uses
        /// for its header.
        /// </summary>
        public decimal ValorTotalPedido { get; set; }

        public decimal ValorTotalPedidoComDesconto { get; set; }

        public decimal DescontoTotalPedido { get; set; }

        public int Quantidade { get; set; }

        public decimal ValorItem { get; set; }

        public decimal ValorTotalItem { get; set; }

        public decimal ValorTotal { get; set; }

        public decimal ValorItemComDesconto { get; set; }

        public decimal ValorTotalItemComDesconto { get; set; }

        public decimal ValorTotalComDesconto { get; set; }

        public decimal DescontoTotal { get; set; }
        #endregion
    }
}
