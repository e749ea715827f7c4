/*
 * Embedded app entry on BaseDTO: package name, url, functionality id and icon, each marked
 * [CampoApp]; url and icon are strings with no format check here.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class AplicativoEmbarcadoDTO : BaseDTO
    {
        [CampoApp]
        public string NomePacote { get; set; }
        [CampoApp]
        public string Url { get; set; }
        [CampoApp]
        public int IdFuncionalidade { get; set; }
        [CampoApp]
        public string Icone { get; set; }
    }
}
