/*
 * One timetable slot: grade and turma keys, plus the turma name, weekday and time as plain
 * strings.
 */
namespace QualeMex.Sports
{
    using Base;

    public class GradeAulaTurmaDTO : BaseDTO
    {
        public int IdGradeAula { get; set; }

        public int IdTurma { get; set; }

        public string Turma { get; set; }

        public string DiaSemana { get; set; }

        public string Horario { get; set; }
    }
}
