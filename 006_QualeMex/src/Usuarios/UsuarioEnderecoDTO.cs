/*
 * Links a user to an address; IdUsuario lacks CampoApp while IdEndereco and the nested EnderecoDTO
 * have it.
 */
using QualeMex.Base;
using QualeMex.Global;

namespace QualeMex.Usuarios
{
    public class UsuarioEnderecoDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdEndereco { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public EnderecoDTO Endereco { get; set; }
    }
}
