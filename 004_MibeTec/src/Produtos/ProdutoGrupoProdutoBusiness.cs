/*
 * Holds a ProdutoGrupoProdutoRepositorio created at construction; this class defines no operations
 * of its own.
 */
using MibeTec.Base;
using QualeMex.Produtos;
using BelreVik.Produtos;

namespace MibeTec.Produtos
{
    public class ProdutoGrupoProdutoBusiness : BaseBusiness<ProdutoGrupoProdutoDTO>
    {
        private readonly ProdutoGrupoProdutoRepositorio _produtoGrupoProdutoRepositorio;

        public ProdutoGrupoProdutoBusiness()
        {
            _produtoGrupoProdutoRepositorio = new ProdutoGrupoProdutoRepositorio();
        }
    }
}
