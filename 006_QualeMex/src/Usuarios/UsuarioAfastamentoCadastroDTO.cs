/*
 * Declares an internal class with no members, visible only inside its own assembly.
 */
using QualeMex.Base;

namespace QualeMex.Usuarios
{
    class UsuarioAfastamentoCadastroDTO
    {
    }
}
