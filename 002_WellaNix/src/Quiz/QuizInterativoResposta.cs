/*
 * Records one answer given during a quiz attempt, tied to the attempt, the phase and the question
 * by required keys. The optional keys show which kind of answer was chosen: a plain Resposta, a
 * RespostaCasada, or a sub-question with its own chosen Resposta. It also stores the points
 * earned, the question's points and whether the answer was right.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class QuizInterativoResposta : BaseEntidade
    {
        #region QuizInterativo
        public int IdQuizInterativo { get; set; }
        [ForeignKey("IdQuizInterativo")]
        public virtual WellaNix.Quiz.QuizInterativo QuizInterativo { get; set; }
        #endregion QuizInterativo

        #region Fase
        /// <summary>
        /// The phase can also be reached through QuizInterativo, but the two values are set
        /// separately and nothing here ties them together.
        /// </summary>
        public int IdFase { get; set; }
        [ForeignKey("IdFase")]
        public virtual WellaNix.Quiz.Fase Fase { get; set; }
        #endregion Fase

        #region Pergunta
        public int IdPergunta { get; set; }
        [ForeignKey("IdPergunta")]
        public virtual WellaNix.Quiz.Pergunta Pergunta { get; set; }
        #endregion Pergunta

        #region SubPergunta
        public int? IdSubPergunta { get; set; }
        [ForeignKey("IdSubPergunta")]
        public virtual WellaNix.Quiz.SubPergunta SubPergunta { get; set; }
        #endregion SubPergunta

        #region Resposta
        public int? IdResposta { get; set; }
        [ForeignKey("IdResposta")]
        public virtual WellaNix.Quiz.Resposta Resposta { get; set; }
        #endregion Resposta

        #region RespostaCasada
        public int? IdRespostaCasada { get; set; }
        [ForeignKey("IdRespostaCasada")]
        public virtual WellaNix.Quiz.RespostaCasada RespostaCasada { get; set; }
        #endregion RespostaCasada

        #region SubPerguntaResposta
        /// <summary>
        /// Points at Resposta, the same type as IdResposta, so a row can hold two answer
        /// references: one for the question and one for the sub-question.
        /// </summary>
        public int? IdSubPerguntaResposta { get; set; }
        [ForeignKey("IdSubPerguntaResposta")]
        public virtual WellaNix.Quiz.Resposta SubPerguntaResposta { get; set; }
        #endregion SubPerguntaResposta

        #region Ordem
        public int? Ordem { get; set; }
        #endregion Ordem

        #region Pontuacao
        /// <summary>
        /// Pontuacao and PontuacaoPergunta are separate decimals, one for the points earned and one
        /// for the question's own points.
        /// </summary>
        public decimal Pontuacao { get; set; }
        #endregion Pontuacao

        #region PontuacaoPergunta
        public decimal PontuacaoPergunta { get; set; }
        #endregion PontuacaoPergunta

        #region Correta
        public bool Correta { get; set; }
        #endregion Correta
    }
}
