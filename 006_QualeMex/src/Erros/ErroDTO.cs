/*
 * Error record with Rastro and Mensagem text. IdUsuario is nullable, so an error need not belong
 * to a user.
 */
using QualeMex.Base;
using QualeMex.Usuarios;

namespace QualeMex.Erros
{
    public class ErroDTO: BaseDTO
    {
        public string Rastro { get; set; }
        public string Mensagem { get; set; }
        public int? IdUsuario { get; set; }

        public virtual UsuarioDTO Usuario { get; set; }
    }
}
