/*
 * Pairs a client id with a Chave string on top of BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteContaBS2DTO : BaseDTO
    {
        public int IdCliente { get; set; }

        public string Chave { get; set; }
    }
}
