/*
 * Entity for a photo of a facilities answer, linked by both the answer's id and its GUID.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// A photo attached to a facilities evaluation answer.
    /// </summary>
    public class AvaliacaoFacilitiesQuestionarioImagem : BaseEntidade
    {
        public int IdAvaliacaoFacilitiesQuestionario { get; set; }
        /// <summary>
        /// Both links are stored; this class does not check that they name the same answer.
        /// </summary>
        public string GUIDAvaliacaoFacilitiesQuestionario { get; set; }
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
    }
}
