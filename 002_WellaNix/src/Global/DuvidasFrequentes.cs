/*
 * FAQ entry with a title capped at 100 characters and an uncapped Descricao, classified by a Valor
 * area type and an AssuntoDuvidasFrequentes subject.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class DuvidasFrequentes : BaseEntidade
    {
        [MaxLength(100)]
        public string Titulo { get; set; }
        public string Descricao { get; set; }

        /// <summary>
        /// Both classifying keys are non-nullable ints, so an entry cannot be saved without an area
        /// and a subject.
        /// </summary>
        public int IdTipoArea { get; set; }
        [ForeignKey("IdTipoArea")]
        public virtual Valor TipoArea { get; set; }

        public int IdAssuntoDuvidasFrequentes { get; set; }
        [ForeignKey("IdAssuntoDuvidasFrequentes")]
        public virtual AssuntoDuvidasFrequentes AssuntoDuvidasFrequentes { get; set; }
    }
}
