/*
 * Links a user to a canal by two ids marked CampoApp, with the CanalDTO itself unmarked and null
 * unless set.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioCanalDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdCanal { get; set; }
        public CanalDTO Canal { get; set; }
    }
}
