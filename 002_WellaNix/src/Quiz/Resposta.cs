/*
 * Holds one answer option of a question, with a name, a value, an optional image and a flag
 * marking it correct.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class Resposta : BaseEntidade
    {
        #region Pergunta
        public int IdPergunta { get; set; }
        [ForeignKey("IdPergunta")]
        public virtual WellaNix.Quiz.Pergunta Pergunta { get; set; }
        #endregion Pergunta

        #region SubPergunta
        /// <summary>
        /// When set, ties the option to a sub-question as well as to the question named by
        /// IdPergunta.
        /// </summary>
        public int? IdSubPergunta { get; set; }
        [ForeignKey("IdSubPergunta")]
        public virtual WellaNix.Quiz.SubPergunta SubPergunta { get; set; }
        #endregion SubPergunta

        #region Nome
        public string Nome { get; set; }
        #endregion Nome

        #region Valor
        public string Valor { get; set; }
        #endregion Valor

        #region UrlImagem
        public string UrlImagem { get; set; }
        #endregion UrlImagem

        #region Correta
        public bool Correta { get; set; }
        #endregion Correta
    }
}
