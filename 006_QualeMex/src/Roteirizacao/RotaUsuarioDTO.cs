/*
 * Route-to-user assignment that carries both ids and both names.
 */
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.Roteirizacao
{
    public class RotaUsuarioDTO : BaseDTO
    {
        [CampoApp]
        public int IdRota { get; set; }
        [CampoApp]
        public string Rota { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
    }
}
