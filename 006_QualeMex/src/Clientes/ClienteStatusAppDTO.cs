/*
 * Carries only a client id on top of BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteStatusAppDTO : BaseDTO
    {  
        public int IdCliente { get; set; }
    }
}
