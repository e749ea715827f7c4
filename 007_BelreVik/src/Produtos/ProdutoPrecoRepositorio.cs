/*
 * Binds BaseRepositorio to ProdutoPreco, adding no members of its own.
 */
using SydeRo;
using WellaNix.Produtos;
using BelreVik.Base;

namespace BelreVik.Produtos
{
    public class ProdutoPrecoRepositorio : BaseRepositorio<ProdutoPreco>
    {

    }
}
