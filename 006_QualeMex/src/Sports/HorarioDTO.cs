/*
 * A time range as text, tied to a period by IdPeriodo.
 */
namespace QualeMex.Sports
{
    public class HorarioDTO : Base.BaseDTO
    {
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        public int IdPeriodo { get; set; }
    }
}
