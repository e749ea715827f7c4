/*
 * Join entity linking one Aluno to one Documento through two required foreign keys, so each row
 * records a single pairing.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AlunoDocumento : BaseEntidade
    {

        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdDocumento { get; set; }

        [ForeignKey("IdDocumento")]
        public virtual Documento Documento { get; set; }
    }
}
