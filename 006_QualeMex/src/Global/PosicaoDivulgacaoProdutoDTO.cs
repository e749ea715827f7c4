using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Display position of a product promotion.
    /// </summary>
    public class PosicaoDivulgacaoProdutoDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
    }
}
