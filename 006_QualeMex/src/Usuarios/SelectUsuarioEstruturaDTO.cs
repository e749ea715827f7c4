/*
 * Five lists, one per level; each element of the lower four pairs its own nullable id with the id
 * of the next level up, and UsuarioDiretorDTO carries only IdDiretor.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Usuarios
{
    public class SelectUsuarioEstruturaDTO
    {
        [CampoApp]
        public List<UsuarioDiretorDTO> ListaUsuarioDiretor { get; set; }
        [CampoApp]
        public List<UsuarioGerenteRegionalDTO> ListaUsuarioGerenteRegional { get; set; }
        [CampoApp]
        public List<UsuarioGerenteFilialDTO> ListaUsuarioGerenteFilial { get; set; }
        [CampoApp]
        public List<UsuarioSupervisorDTO> ListaUsuarioSupervisor { get; set; }
        [CampoApp]
        public List<UsuarioPromotorDTO> ListaUsuarioPromotor { get; set; }
    }
}
