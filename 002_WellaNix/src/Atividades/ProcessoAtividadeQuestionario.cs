/*
 * Entity for one answer to a questionnaire question inside a process activity, holding answer
 * text, action text, score and correctness.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Formularios;

namespace WellaNix.Atividades
{
    /// <summary>
    /// An answer to a question of a process activity.
    /// </summary>
    public class ProcessoAtividadeQuestionario : BaseEntidade
    {
        public int IdProcesso { get; set; }
        public int IdProcessoAtividade { get; set; }
        public int IdQuestionario { get; set; }
        /// <summary>
        /// ForeignKey binds the Questionario navigation to IdQuestionario; IdCriterio and
        /// IdTipoIndicador have no navigation and are plain nullable ids.
        /// </summary>
        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        /// <summary>
        /// Nota is a decimal that is 0 when unset, so an unscored answer and a zero score look the
        /// same.
        /// </summary>
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        public int? IdTipoIndicador { get; set; }
    }
}
