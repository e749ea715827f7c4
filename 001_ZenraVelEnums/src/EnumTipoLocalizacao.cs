/*
 * Six consecutive location kinds, coded 3300 to 3305.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoLocalizacao
    {
        Ping = 3300,
        CheckIn = 3301,
        CheckOut = 3302,
        Residencia = 3303,
        Sincronismo = 3304,
        PDV = 3305
    }
}
