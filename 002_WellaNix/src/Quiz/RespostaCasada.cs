/*
 * Holds one item of a matched-answer question, with a name, a value, an order and a correctness
 * flag, tied to its question by a required key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class RespostaCasada : BaseEntidade
    {
        #region Pergunta
        public int IdPergunta { get; set; }
        [ForeignKey("IdPergunta")]
        public virtual WellaNix.Quiz.Pergunta Pergunta { get; set; }
        #endregion Pergunta

        #region Nome
        public string Nome { get; set; }
        #endregion Nome

        #region Valor
        public string Valor { get; set; }
        #endregion Valor

        #region Ordem
        /// <summary>
        /// A plain int; nothing here keeps it unique within a question.
        /// </summary>
        public int Ordem { get; set; }
        #endregion Ordem

        #region Correta
        public bool Correta { get; set; }
        #endregion Correta
    }
}
