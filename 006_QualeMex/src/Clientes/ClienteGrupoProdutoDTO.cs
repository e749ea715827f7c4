/*
 * A client-to-product-group link carrying both ids plus optional ClienteDTO and GrupoProdutoDTO
 * objects.
 */
using QualeMex.Base;
using QualeMex.Produtos;

namespace QualeMex.Clientes
{
    public class ClienteGrupoProdutoDTO : BaseDTO
    { 
        public int IdCliente { get; set; }

        public ClienteDTO Cliente { get; set; }

        public int IdGrupoProduto { get; set; }

        public GrupoProdutoDTO GrupoProduto { get; set; }
    }
}
