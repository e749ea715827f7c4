/*
 * Links IdPedido and IdProduto to an int Estoque; PedidoRequisicaoDTO holds a list of these.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class PedidoEstoqueRequisicaoDTO: BaseDTO
    {
        #region Propriedades

        public int IdPedido { get; set; }

        public int IdProduto { get; set; }

        public int Estoque { get; set; }
        #endregion
    }
}
