/*
 * One slot in a class grid for a client on a given weekday, with start and end times and a date
 * range as text, optional links to a class, a court and a category, and an optional teacher. Aula
 * and PrevisaoAula are separate flags, so a slot can be marked as both, either or neither.
 */
namespace QualeMex.Sports
{
    public class GradeAulaDTO : Base.BaseDTO
    {
        public int IdDiaSemana { get; set; }

        public string DiaSemana { get; set; }

        public string Cliente { get; set; }

        public string TipoGrade { get; set; }

        public int IdTipoGrade { get; set; }

        public int IdCliente { get; set; }

        public int? IdTurma { get; set; }

        public virtual CadastroTurmaDTO Turma { get; set; }

        public int? IdQuadra { get; set; }

        public virtual QuadraDTO Quadra { get; set; }

        public int? IdCategoriaTurma { get; set; }

        public virtual CategoriaTurmaDTO CategoriaTurma { get; set; }

        public string HoraInicio { get; set; }

        public string HoraTermino { get; set; }

        public int IdTipoAgenda { get; set; }

        public int IdUsuario { get; set; }

        public int IdEmpresa { get; set; }

        public string DataInicio { get; set; }

        public string DataTermino { get; set; }

        public bool Aula { get; set; }

        public bool PrevisaoAula { get; set; }

        public int? IdProfessor { get; set; }

        public string Professor { get; set; }

    }
}
