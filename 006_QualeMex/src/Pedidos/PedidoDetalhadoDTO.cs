/*
 * One line under PedidoResumidoDTO's ListaPedidoDetalhado, with unit, line and overall amounts
 * before and after discount; every field is a plain stored value with no attribute.
 */
namespace QualeMex.Pedidos
{
    public class PedidoDetalhadoDTO
    {
        #region Propriedades

        public string NumeroPedido { get; set; }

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
