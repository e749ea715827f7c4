/*
 * Entity for one answer to a question, attached through IdRespostaMidiaEPI, with answer and action
 * text, score, correctness and an optional material.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// An answer to a question of a protective equipment media response.
    /// </summary>
    public class RespostaMidiaEPIQuestionarioResposta : BaseEntidade
    {
        public int IdRespostaMidiaEPI { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
        /// <summary>
        /// Nullable, so an answer need not point at a material.
        /// </summary>
        public int? IdMaterial { get; set; }
        public string GUID { get; set; }
    }
}
