/*
 * Summary header with strings for Usuario, Cliente, CNPJCliente, Data and Pagamento, three decimal
 * totals and a list of PedidoDetalhadoDTO lines; SelectPedidoExtratoDTO holds these header and
 * line fields flat.
 */
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class PedidoResumidoDTO
    {
        #region Propriedades

        public string NumeroPedido { get; set; }

        public string Usuario { get; set; }

        public string Cliente { get; set; }

        public string CNPJCliente { get; set; }

        public string Data { get; set; }

        public string Pagamento { get; set; }

        public decimal ValorTotal { get; set; }

        public decimal ValorTotalComDesconto { get; set; }

        public decimal DescontoTotal { get; set; }

        public List<PedidoDetalhadoDTO> ListaPedidoDetalhado { get; set; }
        #endregion
    }
}
