/*
 * Two codes, 9400 and 9401, for a schedule task's start and finish.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRealizacaoCronogramaTarefa
    {
        Inicio = 9400,
        Finalizado = 9401,
    }
}
