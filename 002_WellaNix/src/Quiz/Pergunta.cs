/*
 * Defines a quiz question inside a phase, with a description, an order, an optional image URL, and
 * two lookups into WellaNix.Global.Valor for position and type. Answers hang off it in three
 * collections: plain answers, matched answers and sub-questions, and each sub-question carries its
 * own answers.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Quiz
{
    public class Pergunta : BaseEntidade
    {
        #region Fase
        public int IdFase { get; set; }
        [ForeignKey("IdFase")]
        public virtual WellaNix.Quiz.Fase Fase { get; set; }
        #endregion Fase

        #region Descricao
        public string Descricao { get; set; }
        #endregion Descricao

        #region Posicao
        public int IdPosicao { get; set; }
        /// <summary>
        /// Posicao and Tipo both point at the same Valor table, each through its own key column.
        /// </summary>
        [ForeignKey("IdPosicao")]
        public virtual WellaNix.Global.Valor Posicao { get; set; }
        #endregion Posicao

        #region Ordem
        public int Ordem { get; set; }
        #endregion Ordem

        #region UrlImagem
        public string UrlImagem { get; set; }
        #endregion UrlImagem

        #region Tipo
        public int IdTipo { get; set; }
        [ForeignKey("IdTipo")]
        public virtual WellaNix.Global.Valor Tipo { get; set; }
        #endregion Tipo

        #region ListaResposta
        /// <summary>
        /// Each Resposta requires IdPergunta and may also set IdSubPergunta, so an answer belonging
        /// to a sub-question still names this question.
        /// </summary>
        public virtual List<WellaNix.Quiz.Resposta> ListaResposta { get; set; }
        #endregion ListaResposta

        #region ListaRespostaCasada
        public virtual List<WellaNix.Quiz.RespostaCasada> ListaRespostaCasada { get; set; }
        #endregion ListaRespostaCasada

        #region ListaSubPergunta
        public virtual List<WellaNix.Quiz.SubPergunta> ListaSubPergunta { get; set; }
        #endregion ListaSubPergunta
    }
}
