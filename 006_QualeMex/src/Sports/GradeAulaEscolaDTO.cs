/*
 * A school-wide view of one timetable slot, with every field of GradeAulaAlunoDTO plus Cor and
 * Tipo strings.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class GradeAulaEscolaDTO : BaseDTO
    {
        public int IdDiaSemana { get; set; }
        public string DiaSemana { get; set; }
        public string TipoGrade { get; set; }
        public string Turma { get; set; }
        public string Quadra { get; set; }
        public string CategoriaTurma { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        /// <summary>
        /// Qtde is decimal while the two place counts are int; the class relates none of them to
        /// each other.
        /// </summary>
        public decimal Qtde { get; set; }
        public string Professor { get; set; }
        public string Cor { get; set; }
        public string Tipo { get; set; }
        public int QtdeVagasPreenchidas { get; set; }
        public int QtdeVagasTotal { get; set; }
    }
}
