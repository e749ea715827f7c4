/*
 * Links a client to an address by id, optionally carrying the full EnderecoDTO.
 */
using QualeMex.Base;
using QualeMex.Global;

namespace QualeMex.Clientes
{
    public class ClienteEnderecoDTO : BaseDTO
    { 
        public int IdCliente { get; set; } 
    
        public int IdEndereco { get; set; }

        public EnderecoDTO Endereco { get; set; }
    }
}
