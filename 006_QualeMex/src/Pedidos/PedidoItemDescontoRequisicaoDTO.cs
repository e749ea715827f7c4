/*
 * Links an item by IdPedidoItem to a discount by IdDesconto; PedidoItemRequisicaoDTO holds a list
 * of these.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class PedidoItemDescontoRequisicaoDTO : BaseDTO
    {
        #region Propriedades

        public int IdPedidoItem { get; set; }

        public int IdDesconto { get; set; }
        #endregion
    }
}
