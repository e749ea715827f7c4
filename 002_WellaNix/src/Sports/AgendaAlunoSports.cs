/*
 * Entity linking one Aluno to one AgendaSports through required integer keys. It can also hold an
 * optional TipoAula, which is a Valor row.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AgendaAlunoSports : BaseEntidade
    {
        public Int32 IdAgendaSports { get; set; }
        [ForeignKey("IdAgendaSports")]
        public virtual AgendaSports AgendaSports { get; set; }
        public Int32 IdAluno { get; set; }
        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
        public Nullable<Int32> IdTipoAula { get; set; }
        [ForeignKey("IdTipoAula")]
        public virtual Valor TipoAula { get; set; }
    }
}
