/*
 * Three signable document kinds with contiguous codes from 9800 to 9802.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDocumentoAssinatura
  {
    Holerite = 9800 ,
    Contrato = 9801 ,
    EspelhoPonto = 9802

  }
}
