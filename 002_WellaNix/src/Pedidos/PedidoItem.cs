/*
 * Holds one product line of a Pedido: the Produto, an optional ProdutoPreco, the amounts and
 * quantities, and the integration status, error and JSON text. PedidoItemDesconto refers back to
 * it through IdPedidoItem.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Produtos;

namespace WellaNix.Pedidos
{
    public class PedidoItem : BaseEntidade
    {
        public int IdPedido { get; set; }
        [ForeignKey("IdPedido")]
        public virtual Pedido Pedido { get; set; }

        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public int? IdProdutoPreco { get; set; }
        [ForeignKey("IdProdutoPreco")]
        public virtual ProdutoPreco ProdutoPreco { get; set; }

        /// <summary>
        /// Valor, ValorComDesconto and ValorComAcrescimo are stored separately, and nothing here
        /// derives one from another, so whatever writes an item must set all three consistently.
        /// </summary>
        public decimal Valor { get; set; }
        public decimal ValorComDesconto { get; set; }
        public decimal ValorComAcrescimo { get; set; }
        public int Quantidade { get; set; }
        public int QuantidadeBonificacao { get; set; }

        public int? IdTipoStatusIntegracao { get; set; }
        [ForeignKey("IdTipoStatusIntegracao")]
        public virtual Valor TipoStatusIntegracao { get; set; }

        public string ErroIntegracao { get; set; }
        public string Json { get; set; }
        public string GUID { get; set; }
    }
}
