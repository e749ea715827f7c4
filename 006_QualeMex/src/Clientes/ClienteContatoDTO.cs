/*
 * A link record joining one client id to one contact id.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteContatoDTO : BaseDTO
    { 
        public int IdCliente { get; set; } 
    
        public int IdContato { get; set; } 
    }
}
