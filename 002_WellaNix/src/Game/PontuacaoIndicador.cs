/*
 * Configures a gamification indicator for one company. Its scope can be narrowed by form,
 * questionnaire, criterion, item and segment, and it holds a decimal quantity, the
 * TipoIndicadorGamefication it counts toward, and a periodicity read from Valor.
 * PontuacaoIndicadorRegra rows point back here to attach point rules.
 */
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Formularios;
using WellaNix.Base;
using WellaNix.Usuarios;
using WellaNix.Avaliacoes;

namespace WellaNix.Game
{
    public class PontuacaoIndicador : BaseEntidade
    {
        /// <summary>
        /// Every scope key is nullable, so any mix of form, questionnaire, criterion, item and
        /// segment may be left unset.
        /// </summary>
        public Nullable<int> IdFormulario { get; set; }
        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public Nullable<int> IdQuestionario { get; set; }
        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }

        public Nullable<int> IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        public Nullable<int> IdItem { get; set; }
        [ForeignKey("IdItem")]
        public virtual Item Item { get; set; }

        public decimal Quantidade { get; set; }

        public Nullable<int> IdSegmento { get; set; }
        [ForeignKey("IdSegmento")]
        public virtual Segmento Segmento { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdTipoIndicadorGamefication { get; set; }
        [ForeignKey("IdTipoIndicadorGamefication")]
        public virtual TipoIndicadorGamefication TipoIndicadorGamefication { get; set; }

        /// <summary>
        /// Required, unlike the scope keys above.
        /// </summary>
        public int IdTipoPeriodicidade { get; set; }
        [ForeignKey("IdTipoPeriodicidade")]
        public virtual Valor TipoPeriodicidade { get; set; }
    }
}
