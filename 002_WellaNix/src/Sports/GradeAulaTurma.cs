/*
 * Join entity attaching a Turma to a GradeAula, which lets one slot reach several Turma rows
 * beyond its own optional IdTurma.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class GradeAulaTurma : BaseEntidade
    {

        public int IdGradeAula { get; set; }

        [ForeignKey("IdGradeAula")]
        public virtual GradeAula GradeAula { get; set; }

        public int IdTurma { get; set; }

        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }

    }
}
