/*
 * Holds a sub-question of a question, with a description, an order and its own list of answer
 * options.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Quiz
{
    public class SubPergunta : BaseEntidade
    {
        #region Pergunta
        public int IdPergunta { get; set; }
        /// <summary>
        /// Not virtual, unlike most navigations here, so Entity Framework will not lazy-load it and
        /// it must be included or loaded explicitly.
        /// </summary>
        [ForeignKey("IdPergunta")]
        public WellaNix.Quiz.Pergunta Pergunta { get; set; }
        #endregion Pergunta

        #region Descricao
        public string Descricao { get; set; }
        #endregion Descricao

        #region Ordem
        public int Ordem { get; set; }
        #endregion Ordem

        #region ListaResposta
        public virtual List<WellaNix.Quiz.Resposta> ListaResposta { get; set; }
        #endregion ListaResposta
    }
}
