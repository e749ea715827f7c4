/*
 * Declares no methods of its own; the constructor creates a product-group repository that nothing
 * in this class reads.
 */
using MibeTec.Base;
using QualeMex.Clientes;
using WellaNix.Clientes;
using BelreVik.Clientes;

namespace MibeTec.Clientes
{
    public class ClienteGrupoProdutoBusiness : BaseBusiness<ClienteGrupoProdutoDTO>
    {
        private readonly ClienteGrupoProdutoRepositorio _clienteGrupoProdutoRepositorio;
        public ClienteGrupoProdutoBusiness()
        {
            _clienteGrupoProdutoRepositorio = new ClienteGrupoProdutoRepositorio();
        }
    }

}
