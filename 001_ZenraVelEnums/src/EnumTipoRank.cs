/*
 * Four scopes numbered 1 to 4; Cargo and Filial have different codes in EnumTipoRanking.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRank
    {
        Cargo = 1,
        Filial = 2,
        Regional = 3,
        Diretoria = 4
    }
}
