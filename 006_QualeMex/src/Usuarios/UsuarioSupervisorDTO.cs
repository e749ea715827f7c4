/*
 * Pairs a nullable IdSupervisor with the nullable IdGerenteFilial above it in
 * SelectUsuarioEstruturaDTO.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioSupervisorDTO
    {
        [CampoApp]
        public Nullable<int> IdSupervisor { get; set; }
        [CampoApp]
        public Nullable<int> IdGerenteFilial { get; set; }
    }
}
