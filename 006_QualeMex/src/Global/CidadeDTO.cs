using QualeMex.Base;

namespace QualeMex.Global
{
    public class CidadeDTO : BaseDTO
    {
        public int IdEstado { get; set; }
        public string Nome { get; set; }
    }
}
