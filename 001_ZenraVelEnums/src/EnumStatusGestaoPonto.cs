/*
 * Two statuses, 10300 and 10301, separate from the 10200 range of the apontamentos statuses.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusGestaoPonto
  {
    Pendente = 10300 ,
    Fechado = 10301 
  }
}
