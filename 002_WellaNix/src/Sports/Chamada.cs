/*
 * Header entity that ChamadaAluno rows point at: it ties one Usuario and one CheckFuncionalidade
 * to a required Diretoria, Regional and Filial, optionally to a Turma, Quadra and AgendaSports,
 * and carries two timestamps plus a GUID string.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Chamada : BaseEntidade
    {

        public int IdCheckFuncionalidade { get; set; }

        [ForeignKey("IdCheckFuncionalidade")]
        public virtual CheckFuncionalidade CheckFuncionalidade { get; set; }

        public int IdDiretoria { get; set; }

        [ForeignKey("IdDiretoria")]
        public virtual Diretoria Diretoria { get; set; }

        public int IdRegional { get; set; }

        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }

        public int IdFilial { get; set; }

        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }

        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int? IdTurma { get; set; }

        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }

        public int? IdQuadra { get; set; }

        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an unset value defaults to DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataEnvio { get; set; }

        public DateTime DataRealizacao { get; set; }

        /// <summary>
        /// Held as a string; the type neither generates nor checks a GUID format.
        /// </summary>
        public string GUID { get; set; }

        public int? IdAgendaSports { get; set; }

        [ForeignKey("IdAgendaSports")]
        public virtual AgendaSports AgendaSports { get; set; }
    }
}
