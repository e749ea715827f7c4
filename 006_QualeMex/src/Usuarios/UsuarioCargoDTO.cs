/*
 * Links a user to a cargo by ids and carries the CargoDTO, with all three marked CampoApp.
 */
using QualeMex.Base;

namespace QualeMex.Usuarios
{
    public class UsuarioCargoDTO : BaseDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdCargo { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public QualeMex.Cargos.CargoDTO Cargo { get; set; }
    }
}
