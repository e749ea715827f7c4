using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Result of one step (passo) of an evaluation, with its questions; same shape as
    /// AvaliacaoImovelRetornoDetalhadoDTO.
    /// </summary>
    public class AvaliacaoRetornoDetalhadoDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdPasso { get; set; }
        [CampoApp]
        public String Passo { get; set; }
        [CampoApp]
        public Int32 TotalRespondido { get; set; }
        [CampoApp]
        public Decimal Aderencia { get; set; }
        [CampoApp]
        public Decimal NotaTotal { get; set; }
        [CampoApp]
        public String Cor { get; set; }
        [CampoApp]
        public List<AvaliacaoRetornoDetalhadoQuestionarioDTO> ListaAvaliacaoRetornoDetalhadoQuestionario { get; set; }
    }
}
