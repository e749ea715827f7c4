/*
 * Two ranking detail levels, 7300 and 7301, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDetalheRanking
  {
    Detalhado = 7300,
    Agrupado = 7301

  }
}
