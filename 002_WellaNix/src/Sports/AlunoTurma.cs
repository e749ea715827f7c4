/*
 * Join entity tying an Aluno to a Turma by two required keys; each row is one pairing with no
 * other data.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AlunoTurma : BaseEntidade
    {
        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdTurma { get; set; }

        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }

    }
}
