/*
 * Frequency kinds 5800 to 5803. The first identifier contains an accented á.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFrequencia
  {
    Diário = 5800 ,
    Semanal = 5801,
    Quinzenal = 5802,
    Mensal = 5803
  }
}
