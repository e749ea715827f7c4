/*
 * Describes an area with dimensions, a covered flag and a required TipoQuadra, Cliente and
 * Empresa; Turma, GradeAula, Chamada and child tables reference it.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Quadra : BaseEntidade
    {
        public string Nome { get; set; }
        public decimal Largura { get; set; }
        public decimal Comprimento { get; set; }
        /// <summary>
        /// Stored, not derived: the class does not multiply Largura by Comprimento, so 20 by 40
        /// gives 800 only if the caller sets it.
        /// </summary>
        public decimal MetrosQuadrados { get; set; }
        public bool Coberta { get; set; }
        public int IdTipoQuadra { get; set; }

        [ForeignKey("IdTipoQuadra")]
        public virtual TipoQuadra TipoQuadra { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
