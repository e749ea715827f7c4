/*
 * Declares an entity that adds no members to BaseEntidade.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;

    public class TabelaPrecoProdutoPreco : BaseEntidade
    {
    }
}
