using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Evaluation done by a user, as SelectAvaliacao lists it for the app; the evaluation
    /// counterpart of AvaliacaoImovelRealizadaDTO.
    /// </summary>
    public class AvaliacaoRealizadaDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdAvaliacao { get; set; }
        [CampoApp]
        public Int32 IdCliente { get; set; }
        [CampoApp]
        public Int32 IdTipoAvaliacao { get; set; }
        [CampoApp]
        public Int32 IdTipoStatusAvaliacao { get; set; }
    }
}
