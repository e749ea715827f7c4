using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Price range of a product.
    /// </summary>
    public class ProdutoPrecoDTO : BaseDTO
    {
        public int? IdCondicaoPagamento { get; set; }
        public int? IdFilial { get; set; }
        public int IdProduto { get; set; }
        public int IdTipoProdutoPreco { get; set; }
        public string CodigoTabelaPreco { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorIdeal { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorMinimo { get; set; }
    }
}
