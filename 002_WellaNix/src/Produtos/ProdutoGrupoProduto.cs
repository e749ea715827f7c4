/*
 * Joins Produto and GrupoProduto in a many-to-many pairing, one row per product-group link, with
 * both keys required.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ProdutoGrupoProduto : BaseEntidade
    {
        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public int IdGrupoProduto { get; set; }
        [ForeignKey("IdGrupoProduto")]
        public virtual GrupoProduto GrupoProduto { get; set; }
    }
}
