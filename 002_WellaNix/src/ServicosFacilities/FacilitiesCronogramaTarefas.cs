/*
 * One tarefa of a FacilitiesCronograma, with its QRCode, Periodo, horario fields, ambiente and
 * status. TipoDiaSemana and StatusTarefa point to Valor rows through nullable keys, as does
 * AmbienteLocalizacaoFacilities to its ambiente, so each of these may be absent and load as null.
 */
namespace WellaNix.ServicosFacilities
{
    using Global;
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FacilitiesCronogramaTarefas : BaseEntidade
    {
        public int IdFacilitiesCronograma { get; set; }

        [ForeignKey("IdFacilitiesCronograma")]
        public virtual FacilitiesCronograma FacilitiesCronograma { get; set; }

        public string QRCode { get; set; }

        public string Descricao { get; set; }

        public string Periodo { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        public int? IdTipoDiaSemana { get; set; }

        [ForeignKey("IdTipoDiaSemana")]
        public virtual Valor TipoDiaSemana { get; set; }

        /// <summary>
        /// Metragem is a non-nullable decimal, so an unset value reads as 0 rather than missing.
        /// </summary>
        public decimal Metragem { get; set; }

        /// <summary>
        /// Horario, HorarioTermino and TempoMedio are text, so any time arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string Horario { get; set; }

        public string Tipo { get; set; }

        public int? IdStatusTarefa { get; set; }

        [ForeignKey("IdStatusTarefa")]
        public virtual Valor StatusTarefa { get; set; }

        public string Justificativa { get; set; }

        public string HorarioTermino { get; set; }

        public int? IdAmbienteLocalizacaoFacilities { get; set; }

        [ForeignKey("IdAmbienteLocalizacaoFacilities")]
        public virtual AmbienteLocalizacaoFacilities AmbienteLocalizacaoFacilities { get; set; }


        public string TempoMedio { get; set; }
    }
}
