/*
 * Id and Nome pair for a weekday, not derived from BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    // Dias Semana
    public class DiasSemanaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
