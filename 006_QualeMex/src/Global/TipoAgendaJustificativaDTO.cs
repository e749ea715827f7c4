using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Justification type for a missed agenda entry.
    /// </summary>
    public class TipoAgendaJustificativaDTO : BaseDTO
    {
        [CampoApp]
        public int? IdEmpresa { get; set; }
        [CampoApp]
        public string Nome { get; set; }
    }
}
