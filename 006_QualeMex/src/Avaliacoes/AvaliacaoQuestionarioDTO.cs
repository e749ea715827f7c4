using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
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
