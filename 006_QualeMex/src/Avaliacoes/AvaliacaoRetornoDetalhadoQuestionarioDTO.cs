/*
 * DTO for one question's result in a detailed evaluation summary: its text, how many answered it,
 * a colour and an answer.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Per-question result inside a step summary; same shape as
    /// AvaliacaoImovelRetornoDetalhadoQuestionarioDTO.
    /// </summary>
    public class AvaliacaoRetornoDetalhadoQuestionarioDTO : BaseDTO
    {
        /// <summary>
        /// The only property here without CampoApp.
        /// </summary>
        public int IdQuestionario { get; set; }
        [CampoApp]
        public String Questionario { get; set; }
        [CampoApp]
        public Int32 TotalRespondido { get; set; }
        [CampoApp]
        public String Cor { get; set; }
        /// <summary>
        /// Texto is a flag, not the text itself.
        /// </summary>
        [CampoApp]
        public Boolean Texto { get; set; }
        [CampoApp]
        public string Resposta { get; set; }
    }
}
