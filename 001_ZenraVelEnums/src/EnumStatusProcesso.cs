/*
 * Two process statuses, 6300 and 6301, with zero left unnamed.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusProcesso
  {
    EmAndamento = 6300 ,
    Finalizado = 6301
  }
}
