/*
 * Two route kinds: 3700 for Padrao, 3701 for Compartilhada.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRota
    {
        Padrao = 3700,
        Compartilhada = 3701,
    }
}
