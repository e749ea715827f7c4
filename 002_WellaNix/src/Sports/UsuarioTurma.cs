/*
 * Join entity linking a Usuario to a Turma by two required keys, the counterpart of AlunoTurma on
 * the Usuario side.
 */
using WellaNix.Base;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class UsuarioTurma : BaseEntidade
    {
        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdTurma { get; set; }

        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }
    }
}
