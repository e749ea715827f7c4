/*
 * Carries a user id and company id pair, both marked CampoApp, on top of BaseDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioPorIdDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
