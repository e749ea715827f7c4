/*
 * Two update modes, coded 9600 and 9601, so no member equals zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumAtualizacaoEstoqueEPI
  {
    Manual = 9600,
    Mensal = 9601
  }
}
