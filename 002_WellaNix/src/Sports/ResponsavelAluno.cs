/*
 * Join entity linking a Responsavel to an Aluno by two required keys; Aluno exposes these rows
 * through ListaResponsavelAluno.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ResponsavelAluno : BaseEntidade
    {

        public int IdResponsavel { get; set; }

        [ForeignKey("IdResponsavel")]
        public virtual Responsavel Responsavel { get; set; }

        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
    }
}
