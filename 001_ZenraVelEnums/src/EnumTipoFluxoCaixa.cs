/*
 * Two cash flow directions, 8600 and 8601, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFluxoCaixa
  {
    Entrada = 8600 ,
    Saida = 8601
  }
}
