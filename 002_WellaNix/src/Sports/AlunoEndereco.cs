/*
 * Join entity pairing an Aluno with an Endereco through two required integer keys, so several rows
 * can give one Aluno several addresses.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AlunoEndereco : BaseEntidade
    {
        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdEndereco { get; set; }

        [ForeignKey("IdEndereco")]
        public virtual Endereco Endereco { get; set; }
    }
}
