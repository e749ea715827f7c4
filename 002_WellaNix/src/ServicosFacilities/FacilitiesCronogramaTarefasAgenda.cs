/*
 * Places a FacilitiesCronogramaTarefas on an Agenda with an Ordem position, start and end horario
 * text and a required TipoAgendaRoteiro Valor.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FacilitiesCronogramaTarefasAgenda : BaseEntidade
    {
        public int IdFacilitiesCronogramaTarefas { get; set; }

        [ForeignKey("IdFacilitiesCronogramaTarefas")]
        public virtual FacilitiesCronogramaTarefas FacilitiesCronogramaTarefas { get; set; }

        public int IdAgenda { get; set; }

        [ForeignKey("IdAgenda")]
        public virtual Agenda Agenda { get; set; }

        /// <summary>
        /// Ordem has no uniqueness rule here, so two rows on one Agenda may share a position.
        /// </summary>
        public int Ordem { get; set; }

        public string HorarioInicio { get; set; }

        public string HorarioTermino { get; set; }

        public int IdTipoAgendaRoteiro { get; set; }

        [ForeignKey("IdTipoAgendaRoteiro")]
        public virtual Valor TipoAgendaRoteiro { get; set; }

        /// <summary>
        /// Desvio defaults to false when it is not set.
        /// </summary>
        public bool Desvio { get; set; }
    }
}
