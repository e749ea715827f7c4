using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoRetornoDetalhadoDTO
    {
        public int IdPasso { get; set; }
        public List<AvaliacaoRetornoDetalhadoQuestionarioDTO> ListaAvaliacaoRetornoDetalhadoQuestionario { get; set; }
    }
}
