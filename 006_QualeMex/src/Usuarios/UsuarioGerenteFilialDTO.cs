/*
 * Pairs a nullable IdGerenteFilial with the nullable IdGerenteRegional above it in
 * SelectUsuarioEstruturaDTO.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioGerenteFilialDTO
    {
        [CampoApp]
        public Nullable<int> IdGerenteFilial { get; set; }
        [CampoApp]
        public Nullable<int> IdGerenteRegional { get; set; }
    }
}
