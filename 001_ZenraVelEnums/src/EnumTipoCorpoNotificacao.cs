/*
 * Notification body kinds use eight contiguous codes from 7000 to 7007, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoCorpoNotificacao
  {
    CheckInForaRota = 7000 ,
    CheckOutForaRota = 7001 ,
    InclusaoAgenda = 7002 ,
    InclusaoNoticia = 7003 ,
    InclusaoTreinamento = 7004 ,
    NivelGame = 7005 ,
    NovoLead = 7006 ,
    AgendaJustificativa = 7007
  }
}
