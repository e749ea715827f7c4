/*
 * Holds one product's tax percentage for a UF, linked to a tax id and optionally to a price table.
 * Porcentagem is decimal, so rates keep exact digits.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Tax rate of a product per state.
    /// </summary>
    public class ProdutoImpostoDTO : BaseDTO
    {
        [CampoApp]
        public int IdImposto { get; set; }
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public int? IdTabelaPreco { get; set; }
        [CampoApp]
        public decimal Porcentagem { get; set; }
        [CampoApp]
        public string UF { get; set; }
    }
}
