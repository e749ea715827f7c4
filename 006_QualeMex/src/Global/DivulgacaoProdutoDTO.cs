/*
 * A product promotion entry reduced to its id and name, both marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class DivulgacaoProdutoDTO
    {
        [CampoApp]
        public int IdDivulgacaoProduto { get; set; }
        [CampoApp]
        public string Nome { get; set; }
    }
}
