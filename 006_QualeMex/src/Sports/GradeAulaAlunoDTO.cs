/*
 * A student's view of one timetable slot: weekday as id and name, grade type, class, court,
 * category, start and end times as text, a decimal quantity, the teacher, and filled and total
 * places as integers.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class GradeAulaAlunoDTO : BaseDTO
    {
        public int IdDiaSemana { get; set; }
        public string DiaSemana { get; set; }
        public string TipoGrade { get; set; }
        public string Turma { get; set; }
        public string Quadra { get; set; }
        public string CategoriaTurma { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        public decimal Qtde { get; set; }
        public string Professor { get; set; }
        public int QtdeVagasPreenchidas { get; set; }
        public int QtdeVagasTotal { get; set; }
    }
}
