/*
 * Flat product group row pairing a group name with client and product ids, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Produtos
{
   public class GrupoProdutoRetornoApp
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int IdProduto { get; set; }
    }
}
