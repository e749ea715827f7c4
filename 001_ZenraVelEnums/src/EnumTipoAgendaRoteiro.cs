/*
 * Two schedule kinds, 8800 and 8801, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAgendaRoteiro
  {
    AgendaDiaria = 8800 ,
    AgendaFixa = 8801

  }
}
