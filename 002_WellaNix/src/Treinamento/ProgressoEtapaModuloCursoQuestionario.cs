/*
 * Records the result of one questionnaire within a step's progress. The progress row and the
 * questionnaire are required keys, and the criterion is optional. It also holds a decimal score, a
 * correctness flag, an optional fill date and a GUID, and item-level detail lives in
 * ProgressoEtapaModuloCursoQuestionarioItem rows.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionario : BaseEntidade
    {
        #region ProgressoEtapaModuloCurso
        public int IdProgressoEtapaModuloCurso { get; set; }
        [ForeignKey("IdProgressoEtapaModuloCurso")]
        public virtual WellaNix.Treinamento.ProgressoEtapaModuloCurso ProgressoEtapaModuloCurso { get; set; }
        #endregion ProgressoEtapaModuloCurso

        #region Questionario
        public int IdQuestionario { get; set; }
        [ForeignKey("IdQuestionario")]
        public virtual WellaNix.Formularios.Questionario Questionario { get; set; }
        #endregion Questionario

        #region Criterio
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

        #region DataPreenchimento
        /// <summary>
        /// Nullable, so a row may carry no fill date.
        /// </summary>
        public DateTime? DataPreenchimento { get; set; }
        #endregion DataPreenchimento

        #region GUID
        public string GUID { get; set; }
        #endregion GUID
    }
}
