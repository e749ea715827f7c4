/*
 * Five statuses coded 10200 to 10204. Its Pendente is 10203, a different number from other enums'
 * Pendente.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusGestaoPontoApontamentos
  {
    Aprovado = 10200 ,
    AprovadoComRessalvas = 10201,
    Abonado = 10202 ,
    Pendente = 10203 ,
    Falta = 10204

  }
}
