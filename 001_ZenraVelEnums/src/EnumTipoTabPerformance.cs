/*
 * Two tab kinds, Tecnico 1 and Tatico 2; zero names no member.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoTabPerformance
    {
        Tecnico = 1,
        Tatico = 2,
    }
}
