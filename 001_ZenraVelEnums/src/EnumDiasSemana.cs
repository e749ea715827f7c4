/*
 * Weekdays run from Domingo = 1 to Sabado = 7, and each one carries a Description whose display
 * text may include accents.
 */
using System.ComponentModel;

namespace ZenraVel.Enums
{
  /// <summary>
  /// System.DayOfWeek starts Sunday at 0, so (int)DayOfWeek + 1 gives these codes: 0 becomes 1.
  /// </summary>
  public enum EnumDiasSemana
  {
    [Description("Domingo")]
    Domingo =1,
    [Description("Segunda")]
    Segunda = 2,
    [Description("Terça")]
    Terca = 3,
    [Description("Quarta")]
    Quarta =4,
    [Description("Quinta")]
    Quinta = 5,
    [Description("Sexta")]
    Sexta = 6,
    [Description("Sábado")]
    Sabado = 7
    
  }
}
