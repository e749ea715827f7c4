/*
 * Four sync event codes, 5600 to 5603, from Login to AtualizarEstrutura.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoSincronismo
    {
        Login = 5600,
        Logout = 5601,
        AtualizarBase = 5602,
        AtualizarEstrutura = 5603
    }
}
