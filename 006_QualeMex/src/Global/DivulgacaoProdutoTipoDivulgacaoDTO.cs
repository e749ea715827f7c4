/*
 * Links a promotion to a promotion type: its own link id, the promotion id, and the type as an id
 * and as text.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class DivulgacaoProdutoTipoDivulgacaoDTO
    {
        [CampoApp]
        public int IdDivulgacaoProdutoTipoDivulgacao { get; set; }
        [CampoApp]
        public string TipoDivulgacao { get; set; }
        [CampoApp]
        public int IdTipoDivulgacao { get; set; }
        [CampoApp]
        public int IdDivulgacaoProduto { get; set; }
    }
}
