/*
 * Two price sources: 4900 for Coleta, 4901 for Pedido.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoProdutoPreco
    {
        Coleta = 4900,
        Pedido = 4901
    }
}
