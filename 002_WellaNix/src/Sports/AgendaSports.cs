/*
 * Entity for one AgendaSports entry running from DataInicio to DataTermino, with a required
 * TipoAgendaSports. It also has optional links to Cliente, Turma, Quadra, CategoriaTurma and
 * Usuario, and because those keys are Nullable<Int32>, EF maps the links as optional.
 * AgendaAlunoSports and AgendaExercicioSports point back to this entity through IdAgendaSports.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AgendaSports : BaseEntidade
    {
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// Nothing here checks that DataTermino comes after DataInicio, and both default to
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime  DataTermino { get; set; }
        public Int32  IdTipoAgendaSports { get; set; }
        /// <summary>
        /// Each [ForeignKey] string must match its key property's name exactly, so renaming
        /// IdTipoAgendaSports without updating the string breaks the mapping.
        /// </summary>
        [ForeignKey("IdTipoAgendaSports")]
        public virtual TipoAgendaSports TipoAgendaSports { get; set; }
        public Nullable<Int32> IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public Nullable<Int32> IdTurma { get; set; }
        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }
        public Nullable<Int32> IdQuadra { get; set; }
        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }
        public Nullable<Int32> IdCategoriaTurma { get; set; }
        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }
        public Nullable<Int32> IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        
    }
}
