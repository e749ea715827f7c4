/*
 * Holds one item-level result under a questionnaire progress row, with an optional criterion, a
 * decimal score and a correctness flag.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioItem : BaseEntidade
    {
        #region ProgressoEtapaModuloCursoQuestionario
        public int IdProgressoEtapaModuloCursoQuestionario { get; set; }
        [ForeignKey("IdProgressoEtapaModuloCursoQuestionario")]
        public virtual WellaNix.Treinamento.ProgressoEtapaModuloCursoQuestionario ProgressoEtapaModuloCursoQuestionario { get; set; }
        #endregion ProgressoEtapaModuloCursoQuestionario

        #region Criterio
        /// <summary>
        /// The parent questionnaire row has the same optional Criterio, so a criterion can be
        /// recorded at either level.
        /// </summary>
        public int? IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual WellaNix.Formularios.Criterio Criterio { get; set; }
        #endregion Criterio

        #region Nota
        public decimal Nota { get; set; }
        #endregion Nota

        #region Correta
        public bool Correta { get; set; }
        #endregion Correta
    }
}
