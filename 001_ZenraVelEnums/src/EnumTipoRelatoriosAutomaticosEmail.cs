/*
 * One automatic e-mail report kind, Performance, numbered 1.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRelatoriosAutomaticosEmail
    {
        Performance = 1
    }
}
