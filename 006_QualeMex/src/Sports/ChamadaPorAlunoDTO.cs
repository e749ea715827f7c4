/*
 * One attendance row for a student: the call id, the school, teacher, class, court and student
 * names as text, and whether the student was present.
 */
using System.ComponentModel.DataAnnotations;
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class ChamadaPorAlunoDTO : BaseDTO
    {       
        public int IdChamada { get; set; }
        public string Escola { get; set; }
        public string Professor { get; set; }
        public string Turma { get; set; }
        public string Quadra { get; set; }
        public string Aluno { get; set; }
        public string Chamada { get; set; }
        public bool Presente { get; set; }
       
    }
}
