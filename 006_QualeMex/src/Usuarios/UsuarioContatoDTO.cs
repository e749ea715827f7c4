/*
 * Links a user to a contact; IdUsuario is the only member without CampoApp, while IdContato and
 * the ContatoDTO carry it.
 */
using QualeMex.Base;
using QualeMex.Global;

namespace QualeMex.Usuarios
{
    public class UsuarioContatoDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdContato { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public ContatoDTO Contato { get; set; }
    }
}
