/*
 * Five unit codes, 4800 to 4804; PÇ uses a non-ASCII identifier.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoUnidade
    {
        UN = 4800,
        CX = 4801,
        DZ = 4802,
        PÇ = 4803,
        PT = 4804,
    }
}
