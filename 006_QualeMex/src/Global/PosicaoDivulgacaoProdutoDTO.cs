using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Display position of a product promotion.
    /// </summary>
    public class PosicaoDivulgacaoProdutoDTO : BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Nome { get; set; }
    }
}
