/*
 * Link between a facilities location and a form; both ids are marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Facilities
{
    public class LocalFacilitiesFormularioDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdLocalFacilities { get; set; }
        [CampoApp]
        public int IdFormulario { get; set; }

    }
}
