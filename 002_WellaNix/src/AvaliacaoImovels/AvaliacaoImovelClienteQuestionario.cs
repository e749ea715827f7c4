/*
 * Entity for one answer in a property evaluation; it always points to the evaluation, while the
 * link to a client visit is optional.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.AvaliacaoImovels
{
    /// <summary>
    /// An answer to a question of a property evaluation.
    /// </summary>
    public class AvaliacaoImovelClienteQuestionario : BaseEntidade
    {
        /// <summary>
        /// Nullable, so an answer can belong to the evaluation directly with no visit, while
        /// IdAvaliacaoImovel stays required.
        /// </summary>
        public int? IdAvaliacaoImovelCliente { get; set; }
        public int IdAvaliacaoImovel { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        public int? IdTipoIndicador { get; set; }
        /// <summary>
        /// Fill date is nullable, unlike the evaluation's dates.
        /// </summary>
        public DateTime? DataPreenchimento { get; set; }
    }
}
