/*
 * Records an integer Estoque count for one Produto within one Pedido, with both links required.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Produtos;

namespace WellaNix.Pedidos
{
    public class PedidoEstoque : BaseEntidade
    {               
        public int IdPedido { get; set; }
        [ForeignKey("IdPedido")]
        public virtual Pedido Pedido { get; set; }
        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }
        /// <summary>
        /// A plain int, so negative values are not rejected here.
        /// </summary>
        public int Estoque { get; set; }
    }
}
