/*
 * Named, described entry scoped to a required Empresa, with three optional classifications: two
 * Valor entries and a TipoTabPerformance, each through its own nullable key.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class IndicadorPerformance : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdTipoIndicadorPerformance { get; set; }

        /// <summary>
        /// Both optional keys point at Valor, so which column holds the id decides what the value
        /// classifies.
        /// </summary>
        [ForeignKey("IdTipoIndicadorPerformance")]
        public virtual Valor TipoIndicadorPerformance { get; set; }
        public int? IdTipoQuestionario { get; set; }

        [ForeignKey("IdTipoQuestionario")]
        public virtual Valor TipoQuestionario { get; set; }

        /// <summary>
        /// Free text with no length limit.
        /// </summary>
        public string Sulfixo { get; set; }

        public int? IdTipoTabPerformance { get; set; }

        [ForeignKey("IdTipoTabPerformance")]
        public virtual TipoTabPerformance TipoTabPerformance { get; set; }
    }
}
