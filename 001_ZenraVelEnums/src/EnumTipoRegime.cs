/*
 * Three tax regime codes, 4300 to 4302.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRegime
    {
        SimplesNacional = 4300,
        LucroPresumido = 4301,
        LucroReal = 4302,
    }
}
