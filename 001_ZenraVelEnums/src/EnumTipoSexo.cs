/*
 * Two codes, 7700 for Feminino and 7701 for Masculino.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoSexo
    {
        Feminino = 7700,
        Masculino = 7701,
    }
}
