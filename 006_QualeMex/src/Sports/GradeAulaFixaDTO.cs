/*
 * A minimal fixed timetable slot: weekday id and name, class name, and start and end times as
 * text.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class GradeAulaFixaDTO : BaseDTO
    {
        public int IdDiaSemana { get; set; }
        public string DiaSemana { get; set; }
        public string Turma { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
    }
}
