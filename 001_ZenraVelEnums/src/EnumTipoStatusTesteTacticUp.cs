/*
 * Two test states: 9100 Pendente, 9101 Realizado.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusTesteTacticUp
    {
        Pendente = 9100,
        Realizado = 9101
    }
}
