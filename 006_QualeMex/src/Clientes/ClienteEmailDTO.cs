/*
 * Holds one email address together with its client id and the client name as text.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteEmailDTO : BaseDTO
    { 
        public int IdCliente { get; set; } 

        public string Cliente { get; set; } 

        public string Email { get; set; } 
    }
}
