/*
 * Assigns an Imposto rate to a Produto, optionally per UF and per TabelaPreco, and holds the rate
 * in Porcentagem as a decimal.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Pedidos;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ProdutoImposto : BaseEntidade
    {
        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public int IdImposto { get; set; }
        [ForeignKey("IdImposto")]
        public virtual Imposto Imposto { get; set; }

        public decimal Porcentagem { get; set; }

        /// <summary>
        /// UF is free text, and no length or value rule is applied here.
        /// </summary>
        public string UF { get; set; }

        public int? IdTabelaPreco { get; set; }
        [ForeignKey("IdTabelaPreco")]
        public virtual TabelaPreco TabelaPreco { get; set; }
    }
}
