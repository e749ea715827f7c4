/*
 * Named entity owned by a required Empresa, with optional Quadra, CategoriaTurma and Cliente links
 * and a free-text Codigo; AlunoTurma, UsuarioTurma and GradeAulaTurma rows join to it.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Turma : BaseEntidade
    {
        public string Nome { get; set; }

        /// <summary>
        /// Nullable, so a Turma can exist without a Quadra.
        /// </summary>
        public int? IdQuadra { get; set; }

        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdCategoriaTurma { get; set; }

        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }

        public int? IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public string Codigo { get; set; }
    }
}
