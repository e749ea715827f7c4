using QualeMex.Base;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoStatusEmailDTO : BaseDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdContato { get; set; }
    }
}
