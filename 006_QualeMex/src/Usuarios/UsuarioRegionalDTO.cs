/*
 * Links a user to a regional by ids marked CampoApp, with the RegionalDTO unmarked and null unless
 * set.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioRegionalDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdRegional { get; set; }
        public RegionalDTO Regional { get; set; }
    }
}
