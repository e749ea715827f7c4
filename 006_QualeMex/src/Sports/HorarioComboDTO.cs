/*
 * A bare Id and Nome pair that does not derive from BaseDTO.
 */
namespace QualeMex.Sports
{
    public class HorarioComboDTO
    {
        public int Id { get; set; }

        public string Nome { get; set; }
    }
}
