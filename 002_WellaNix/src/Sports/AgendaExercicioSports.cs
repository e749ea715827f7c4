/*
 * Entity linking an Exercicio to an AgendaSports through required keys. Ordem is a plain integer
 * with no uniqueness rule here, so two rows may share a value.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AgendaExercicioSports : BaseEntidade
    {
        public Int32 IdAgendaSports { get; set; }
        [ForeignKey("IdAgendaSports")]
        public virtual AgendaSports AgendaSports { get; set; }
        public Int32 IdExercicio { get; set; }
        [ForeignKey("IdExercicio")]
        public virtual Exercicio Exercicio { get; set; }
        public Int32 Ordem { get; set; }
    }
}
