/*
 * Links a user to a diretoria by ids marked CampoApp, with the DiretoriaDTO unmarked and null
 * unless set.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioDiretoriaDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdDiretoria { get; set; }
        public DiretoriaDTO Diretoria { get; set; }
    }
}
