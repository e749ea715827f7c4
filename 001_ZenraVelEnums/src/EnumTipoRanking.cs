/*
 * Three ranking scopes coded 6700 to 6702, so map to EnumTipoRank by name.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRanking
    {
        Geral = 6700,
        Cargo = 6701,
        Filial = 6702,
    }
}
