/*
 * Flat user and client link holding both ids plus display strings for user, client, CNPJ and
 * address, none marked CampoApp.
 */
using QualeMex.Base;
using QualeMex.Clientes;

namespace QualeMex.Usuarios
{
    public class UsuarioClienteCadastroDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        public string CNPJ { get; set; }
        public string Endereco { get; set; }
    }
}
