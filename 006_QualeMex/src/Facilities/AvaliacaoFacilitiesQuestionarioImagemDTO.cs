/*
 * Facilities questionnaire evaluation image, linking its parent by both id and GUID.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QualeMex.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioImagemDTO : QualeMex.Base.BaseDTO
    {
        public int IdAvaliacaoFacilitiesQuestionario { get; set; }
        public string GUIDAvaliacaoFacilitiesQuestionario { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// The Varchar(MAX) column type lets the image string exceed a fixed column length.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }
        public string Observacao { get; set; }


    }
}
