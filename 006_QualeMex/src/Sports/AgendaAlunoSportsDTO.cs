/*
 * Links one student to a sports agenda entry by id, with the student and lesson type names held
 * beside their ids, scoped to a company.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class AgendaAlunoSportsDTO : BaseDTO
    {    
        public int IdAgendaSports { get; set; }

        public int IdAluno { get; set; }
        public string Aluno { get; set; }

        public int IdTipoAula { get; set; }
        public string TipoAula { get; set; }

        public int IdEmpresa { get; set; }
    }
}
