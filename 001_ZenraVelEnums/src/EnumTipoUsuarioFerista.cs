/*
 * Efetivo is 0, the default value, even though it is listed after Temporário.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoUsuarioFerista
    {
        Temporário = 1,
        Efetivo = 0,
    }
}
