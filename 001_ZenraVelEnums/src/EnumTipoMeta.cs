/*
 * Five consecutive Meta kinds, coded 1900 to 1904.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoMeta
    {
        Coaching = 1900,
        Pesquisa = 1901,
        DizAi = 1902,
        Categoria = 1903,
        MetaPDVIdeal = 1904
    }
}
