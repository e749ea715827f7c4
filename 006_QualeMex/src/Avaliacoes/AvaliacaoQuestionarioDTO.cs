using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Answer to one question of an evaluation (not tied to a client visit).
    /// </summary>
    public class AvaliacaoQuestionarioDTO
    {
        public int? IdCriterio { get; set; }
        public int IdQuestionario { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        public List<AvaliacaoQuestionarioItemDTO> ListaAvaliacaoQuestionarioItem { get; set; }
        public decimal Nota { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public string RespostaAgrupada { get; set; }
    }
}
