using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Tax rate of a product per state.
    /// </summary>
    public class ProdutoImpostoDTO : BaseDTO
    {
        public int IdImposto { get; set; }
        public int IdProduto { get; set; }
        public int? IdTabelaPreco { get; set; }
        public decimal Porcentagem { get; set; }
        public string UF { get; set; }
    }
}
