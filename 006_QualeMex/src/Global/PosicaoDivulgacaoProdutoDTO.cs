using QualeMex.Base;

namespace QualeMex.Global
{
    public class PosicaoDivulgacaoProdutoDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
    }
}
