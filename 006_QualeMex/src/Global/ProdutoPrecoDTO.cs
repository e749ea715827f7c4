/*
 * Holds one price entry of a product: minimum, ideal and maximum values plus a discount, all
 * decimal. The payment-condition and branch ids are nullable, so an entry may leave either unset.
 * The price table is identified by its code text, not by an id.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Price range of a product.
    /// </summary>
    public class ProdutoPrecoDTO : BaseDTO
    {
        [CampoApp]
        public int? IdCondicaoPagamento { get; set; }
        [CampoApp]
        public int? IdFilial { get; set; }
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public int IdTipoProdutoPreco { get; set; }
        [CampoApp]
        public string CodigoTabelaPreco { get; set; }
        [CampoApp]
        public decimal ValorDesconto { get; set; }
        [CampoApp]
        public decimal ValorIdeal { get; set; }
        [CampoApp]
        public decimal ValorMaximo { get; set; }
        [CampoApp]
        public decimal ValorMinimo { get; set; }
    }
}
