/*
 * Links a user to a company, and unlike the diretoria, regional and filial links it marks the
 * nested EmpresaDTO with CampoApp too.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioEmpresaDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public EmpresaDTO Empresa { get; set; }
    }
}
