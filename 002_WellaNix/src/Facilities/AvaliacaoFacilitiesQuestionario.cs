/*
 * Entity for one answer in a facilities evaluation, with answer text, action, score, correctness
 * and an optional criterion, indicator type and fill date.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// An answer to a question of a facilities evaluation.
    /// </summary>
    public class AvaliacaoFacilitiesQuestionario : BaseEntidade
    {
        /// <summary>
        /// Required link to the evaluation; photos of this answer refer back to it.
        /// </summary>
        public int IdAvaliacaoFacilities { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        public int? IdTipoIndicador { get; set; }
        public DateTime? DataPreenchimento { get; set; }
    }
}
