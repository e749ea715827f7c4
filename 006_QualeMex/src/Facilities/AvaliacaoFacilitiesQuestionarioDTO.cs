/*
 * Holds one answer to a questionnaire, linked back to its parent by IdAvaliacaoFacilities, and
 * carries its own list of item DTOs.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioDTO : BaseDTO
    {
        public int IdAvaliacaoFacilities { get; set; }
        public int IdQuestionario { get; set; }
        /// <summary>
        /// IdCriterio and IdTipoIndicador are nullable, unlike IdQuestionario, so an answer may
        /// have neither.
        /// </summary>
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        public int? IdTipoIndicador { get; set; }
        public string DataPreenchimento { get; set; }

        /// <summary>
        /// The list starts null until it is assigned.
        /// </summary>
        public virtual List<AvaliacaoFacilitiesQuestionarioItemDTO> ListaAvaliacaoFacilitiesQuestionarioItem { get; set; }
    }
}
