/*
 * Adds a Descricao and a Bandeira string to BaseDTO; DicionarioDTO refers to this type.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class IdiomaDTO : BaseDTO
    {
        public string Descricao { get; set; }
        public string Bandeira { get; set; }
    }
}
