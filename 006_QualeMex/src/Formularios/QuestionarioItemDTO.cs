/*
 * Links an item or product to a questionnaire with a display text and decimal score.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class QuestionarioItemDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdQuestionario { get; set; }

        [CampoApp]
        public int? IdItem { get; set; }

        [CampoApp]
        public int? IdProduto { get; set; }

        [CampoApp]
        public string Item { get; set; }

        [CampoApp]
        public decimal Pontuacao { get; set; }

        /// <summary>
        /// Unlike the other properties, Ordem carries no CampoApp marking.
        /// </summary>
        public int? Ordem { get; set; }

        #endregion
    }
}
