/*
 * Top level of SelectUsuarioEstruturaDTO, holding only a nullable IdDiretor with no parent id.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioDiretorDTO
    {
        [CampoApp]
        public Nullable<int> IdDiretor { get; set; }
    }
}
