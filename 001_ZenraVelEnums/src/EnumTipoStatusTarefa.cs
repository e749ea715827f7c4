/*
 * Task states numbered 0 to 5; Total is 0, the enum's default value.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusTarefa
    {
        Total = 0,
        Pendente = 1,
        Realizado = 2,
        RealizadoComAtraso = 3,
        NaoRealizado = 4,
        RealizadoComDesvio = 5
    }
}
