using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoRetornoDTO
    {
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public int IdTipoGrafico { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public List<AvaliacaoRetornoDetalhadoDTO> ListaAvaliacaoRetornoDetalhado { get; set; }
        [CampoApp]
        public List<ZonaDesempenhoDTO> ListaZonaDesempenho { get; set; }
    }
}
