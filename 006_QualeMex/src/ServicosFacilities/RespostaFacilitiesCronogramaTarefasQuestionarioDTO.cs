/*
 * Middle level of the answer tree: one question's answer, linked to its parent through
 * IdRespostaFacilitiesCronogramaTarefas and holding its own list of items.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefasQuestionarioDTO : BaseDTO
    {
        public int IdRespostaFacilitiesCronogramaTarefas { get; set; }
        public int IdQuestionario { get; set; }
        /// <summary>
        /// IdCriterio and IdTipoIndicador may be null. Nota and Correta read as 0 and false when
        /// unset.
        /// </summary>
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
        public string GUID { get; set; }
        public virtual List<RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO> ListaRespostaFacilitiesCronogramaTarefasQuestionarioItem { get; set; }
    }
}
