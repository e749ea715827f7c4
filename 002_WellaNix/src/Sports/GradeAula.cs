/*
 * Describes a time slot: a day number, a type from Valor and a required Cliente, with optional
 * Turma, Quadra, CategoriaTurma and Usuario links and start and end times held as strings;
 * GradeAulaTurma rows can attach further Turma records to it.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class GradeAula : BaseEntidade
    {
        /// <summary>
        /// Plain int with no foreign key or range check, unlike the other Id fields here.
        /// </summary>
        public int IdDiaSemana { get; set; }
        public int IdTipoGrade { get; set; }

        [ForeignKey("IdTipoGrade")]
        public virtual Valor TipoGrade { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int? IdTurma { get; set; }

        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }

        public int? IdQuadra { get; set; }

        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }

        public int? IdCategoriaTurma { get; set; }

        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }

        public int? IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
    }
}
