/*
 * Adds detail rows to a CategoriaPeriodicidade, each naming a TipoDiaSemana from Valor and a
 * Semana number.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class CategoriaPeriodicidadeDetalhe : BaseEntidade
    {
        public int IdCategoriaPeriodicidade { get; set; }
        [ForeignKey("IdCategoriaPeriodicidade")]
        public virtual CategoriaPeriodicidade CategoriaPeriodicidade { get; set; }

        public int IdTipoDiaSemana { get; set; }
        [ForeignKey("IdTipoDiaSemana")]
        public virtual Valor TipoDiaSemana { get; set; }

        /// <summary>
        /// Semana is an unconstrained int, and no range check exists in this class.
        /// </summary>
        public int Semana { get; set; }
    }
}
