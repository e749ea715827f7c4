/*
 * Plain DTO for one question answered at a client visit. It holds the score, the text answers and
 * the nested item answers.
 */
using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Answer to one question at a client visit; dates come as pt-BR text.
    /// </summary>
    public class AvaliacaoClienteQuestionarioDTO
    {
        public int? IdAvaliacaoCliente { get; set; }
        public int? IdCriterio { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdTipoIndicador { get; set; }
        public bool Correta { get; set; }
        /// <summary>
        /// Held as a string rather than a DateTime, so an invalid date is only caught where it is
        /// parsed.
        /// </summary>
        public string DataPreenchimento { get; set; }
        public string GUID { get; set; }
        public List<AvaliacaoClienteQuestionarioItemDTO> ListaAvaliacaoClienteQuestionarioItem { get; set; }
        public decimal Nota { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public string RespostaAgrupada { get; set; }
    }
}
