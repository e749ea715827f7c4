/*
 * Stores one questionnaire answer attached to a RespostaFacilitiesCronogramaTarefas. It names the
 * Questionario, an optional Criterio and TipoIndicador, plus the text answer, an action, a Nota
 * and a Correta flag.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Formularios;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RespostaFacilitiesCronogramaTarefasQuestionario : BaseEntidade
    {
        public int IdRespostaFacilitiesCronogramaTarefas { get; set; }
        [ForeignKey("IdRespostaFacilitiesCronogramaTarefas")]
        public virtual RespostaFacilitiesCronogramaTarefas RespostaFacilitiesCronogramaTarefas { get; set; }

        public int IdQuestionario { get; set; }
        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }

        /// <summary>
        /// Criterio and TipoIndicador use nullable keys, so an answer may have neither.
        /// </summary>
        public int? IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        /// <summary>
        /// Nota and Correta are stored independently, and no code here derives either one from the
        /// other or from Resposta.
        /// </summary>
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
        [ForeignKey("IdTipoIndicador")]
        public virtual TipoIndicador TipoIndicador { get; set; }

        public string GUID { get; set; }
    }
}
