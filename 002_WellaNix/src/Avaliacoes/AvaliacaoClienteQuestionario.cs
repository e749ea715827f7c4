/*
 * Entity for one answer in an evaluation, required to point at the evaluation and optionally at
 * one client visit.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// An answer to a question of an evaluation.
    /// </summary>
    public class AvaliacaoClienteQuestionario : BaseEntidade
    {
        public int? IdAvaliacaoCliente { get; set; }
        public int IdAvaliacao { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        /// <summary>
        /// A third answer text beside Resposta and RespostaAcao; its format is whatever the writer
        /// puts in.
        /// </summary>
        public string RespostaAgrupada { get; set; }
        public DateTime? DataPreenchimento { get; set; }
        /// <summary>
        /// Nota and Correta read 0 and false when unset.
        /// </summary>
        public decimal Nota { get; set; }
        public string GUID { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
    }
}
