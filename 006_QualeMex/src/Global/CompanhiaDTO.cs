/*
 * Adds only a name and a description on top of BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class CompanhiaDTO : BaseDTO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
