/*
 * A link record joining one client id to one commercial reference id.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteReferenciaComercialDTO : BaseDTO
    { 
        public int IdCliente { get; set; } 

        public int IdReferenciaComercial { get; set; } 
    
    }
}
