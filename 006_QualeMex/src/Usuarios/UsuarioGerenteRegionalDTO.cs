/*
 * Pairs a nullable IdGerenteRegional with the nullable IdDiretor above it in
 * SelectUsuarioEstruturaDTO.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioGerenteRegionalDTO
    {
        [CampoApp]
        public Nullable<int> IdGerenteRegional { get; set; }
        [CampoApp]
        public Nullable<int> IdDiretor { get; set; }
    }
}
