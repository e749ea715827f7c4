/*
 * Five activity kinds numbered 7400 through 7404, with no gaps.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAtividadeLead
  {
    Anotacao = 7400 ,
    Email = 7401,
    Ligacao = 7402 ,
    Visita = 7403,
    WhatsApp = 7404
  }
}
