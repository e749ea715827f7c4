/*
 * Two codes, 3500 for Inicio and 3501 for Termino.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoLocalIntermediario
    {
        Inicio = 3500,
        Termino = 3501,
    }
}
