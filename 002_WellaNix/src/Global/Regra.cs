/*
 * Rule configured per company, with a required Valor rule type and proportion type, optional
 * Minimo and Maximo bounds, and optional scoping by cargo, feature type, form type, form and
 * questionnaire criterion.
 */
using WellaNix.Base;
using WellaNix.Cargos;
using WellaNix.Formularios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Regra : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Four navigations here target Valor; each ForeignKey attribute ties one of them to its
        /// own key column.
        /// </summary>
        public int IdTipoRegra { get; set; }
        [ForeignKey("IdTipoRegra")]
        public virtual Valor TipoRegra { get; set; }

        /// <summary>
        /// Nullable bounds: null means no bound is stored. Nothing in this class enforces Minimo
        /// &lt;= Maximo, so a rule with 5 and 3 saves as given.
        /// </summary>
        public int? Minimo { get; set; }

        public int? Maximo { get; set; }

        public int IdTipoProporcao { get; set; }
        [ForeignKey("IdTipoProporcao")]
        public virtual Valor TipoProporcao { get; set; }

        /// <summary>
        /// Each nullable key from here on scopes the rule only when set.
        /// </summary>
        public int? IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }

        public int? IdTipoFuncionalidade { get; set; }
        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }

        public int? IdTipoFormulario { get; set; }
        [ForeignKey("IdTipoFormulario")]
        public virtual Valor TipoFormulario { get; set; }

        public string Descricao { get; set; }

        public int? IdFormulario { get; set; }
        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }
        public int? IdQuestionarioCriterio { get; set; }
        [ForeignKey("IdQuestionarioCriterio")]
        public virtual QuestionarioCriterio QuestionarioCriterio { get; set; }
    }
}
