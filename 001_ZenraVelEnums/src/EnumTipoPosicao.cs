/*
 * Two orientation codes: 3000 horizontal, 3001 vertical.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoPosicao
    {
        Horizontal = 3000,
        Vertical = 3001,
    }
}
