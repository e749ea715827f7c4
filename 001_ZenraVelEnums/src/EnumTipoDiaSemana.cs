/*
 * Days coded 5900 to 5906, so subtracting 5900 gives the matching DayOfWeek value.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDiaSemana
  {
    Domingo = 5900,
    Segunda = 5901 ,
    Terca = 5902 ,
    Quarta = 5903 ,
    Quinta = 5904 ,
    Sexta = 5905 ,
    Sabado = 5906
  }
}
