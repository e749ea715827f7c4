/*
 * Two statuses, 9700 and 9701, so any other integer cast here is unnamed.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusDocumentoAssinatura
  {
    Pendente = 9700,
    Assinado = 9701
    
  }
}
