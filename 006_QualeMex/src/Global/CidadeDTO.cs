using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// City of a state.
    /// </summary>
    public class CidadeDTO : BaseDTO
    {
        public string Nome { get; set; }
    }
}
