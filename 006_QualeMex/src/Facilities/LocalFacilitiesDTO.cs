/*
 * Facilities location declaring only a Nome property, marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Facilities
{
    public class LocalFacilitiesDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

    }
}
