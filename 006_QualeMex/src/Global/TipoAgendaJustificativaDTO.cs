using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class TipoAgendaJustificativaDTO : BaseDTO
    {
        [CampoApp]
        public int? IdEmpresa { get; set; }
        [CampoApp]
        public string Nome { get; set; }
    }
}
