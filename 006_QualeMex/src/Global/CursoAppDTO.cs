/*
 * Course summary for the app; nothing here ties PorcentagemRealizado to the step counts, so 3 of 4
 * steps does not by itself set 75.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class CursoAppDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public double PorcentagemRealizado { get; set; }
        [CampoApp]
        public int EtapasRealizadas { get; set; }
        [CampoApp]
        public int TotalEtapas { get; set; }

    }
}
