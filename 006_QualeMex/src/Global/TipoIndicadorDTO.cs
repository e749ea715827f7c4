/*
 * Adds only a Nome string to BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class TipoIndicadorDTO : BaseDTO
    {
        public string Nome { get; set; }
    }
}
