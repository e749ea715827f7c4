/*
 * Links a product to a client and a price table, with decimal Valor and ST amounts and every field
 * tagged [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class ProdutoPrecoClienteDTO : BaseDTO
    {
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public decimal ST { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int IdTabela { get; set; }
    }
}
