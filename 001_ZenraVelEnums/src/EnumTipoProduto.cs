/*
 * Two product kinds: 700 for Proprio, 701 for Concorrente.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoProduto
    {
        Proprio = 700,
        Concorrente = 701,
    }
}
