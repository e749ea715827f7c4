using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Summary of one evaluation for its return chart, filled from SelectAvaliacaoRetorno (or the
    /// Geral variant) with the per-step detail and the performance zones attached; same shape as
    /// AvaliacaoImovelRetornoDTO.
    /// </summary>
    public class AvaliacaoRetornoDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdAvaliacao { get; set; }
        [CampoApp]
        public String Descricao { get; set; }
        [CampoApp]
        public Int32 IdTipoGrafico { get; set; }
        [CampoApp]
        public Int32 TotalRespondido { get; set; }
        [CampoApp]
        public String Cor { get; set; }
        [CampoApp]
        public Int32 IdTipoHumor { get; set; }
        [CampoApp]
        public String Mensagem { get; set; }
        [CampoApp]
        public List<AvaliacaoRetornoDetalhadoDTO> ListaAvaliacaoRetornoDetalhado { get; set; }
        [CampoApp]
        public List<ZonaDesempenhoDTO> ListaZonaDesempenho { get; set; }
    }
}
