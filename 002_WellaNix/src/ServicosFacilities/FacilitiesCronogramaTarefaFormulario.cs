/*
 * Join row that attaches a Formulario to a FacilitiesCronogramaTarefas. Both keys are non-nullable
 * ints, so each row needs both, and no unique rule on the pair is declared here.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Formularios;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FacilitiesCronogramaTarefaFormulario : BaseEntidade
    {
        public int IdFacilitiesCronogramaTarefa { get; set; }

        [ForeignKey("IdFacilitiesCronogramaTarefa")]
        public virtual FacilitiesCronogramaTarefas FacilitiesCronogramaTarefa { get; set; }

        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }
    }
}
