/*
 * A performance tab type with a name, description and Ordem, scoped to a company, every property
 * marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class TipoTabPerformanceDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
