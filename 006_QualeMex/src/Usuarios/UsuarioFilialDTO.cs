/*
 * Links a user to a filial by ids marked CampoApp, with the FilialDTO unmarked and null unless
 * set.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioFilialDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdFilial { get; set; }
        public FilialDTO Filial { get; set; }
    }
}
