/*
 * Item level of PedidoRequisicaoDTO: product, price values, quantities, a GUID and a list of
 * discount links.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class PedidoItemRequisicaoDTO : BaseDTO
    {
        #region Propriedades

        public int IdPedido { get; set; }

        public int IdProduto { get; set; }

        /// <summary>
        /// Nullable, so an item may come without IdProdutoPreco.
        /// </summary>
        public int? IdProdutoPreco { get; set; }

        /// <summary>
        /// Valor, ValorComDesconto, ValorComAcrescimo and Preco are four independent decimals; none
        /// is computed here.
        /// </summary>
        public decimal Valor { get; set; }

        public decimal ValorComDesconto { get; set; }

        public decimal ValorComAcrescimo { get; set; }

        public decimal Preco { get; set; }

        public int Quantidade { get; set; }

        public int QuantidadeBonificacao { get; set; }

        public string GUID { get; set; }

        public List<PedidoItemDescontoRequisicaoDTO> ListaPedidoItemDescontoRequisicao { get; set; }
        #endregion
    }
}
