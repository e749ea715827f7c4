/*
 * Holds price figures for a Produto under a CodigoTabelaPreco, with optional Filial and
 * CondicaoPagamento scoping and a required TipoProdutoPreco from Valor.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using WellaNix.Pedidos;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ProdutoPreco : BaseEntidade
    {
        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        /// <summary>
        /// No rule in this class keeps ValorMinimo at or below ValorIdeal and ValorMaximo; all four
        /// amounts are stored as given.
        /// </summary>
        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorIdeal { get; set; }
        public decimal ValorDesconto { get; set; }

        /// <summary>
        /// CodigoTabelaPreco is a plain string, not a foreign key to TabelaPreco.
        /// </summary>
        public string CodigoTabelaPreco { get; set; }

        public int? IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }

        public int IdTipoProdutoPreco { get; set; }
        [ForeignKey("IdTipoProdutoPreco")]
        public virtual Valor TipoProdutoPreco { get; set; }

        public int? IdCondicaoPagamento { get; set; }
        [ForeignKey("IdCondicaoPagamento")]
        public virtual CondicaoPagamento CondicaoPagamento { get; set; }
    }
}
