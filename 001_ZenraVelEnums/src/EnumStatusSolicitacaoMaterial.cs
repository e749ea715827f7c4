/*
 * Approval statuses 9500 to 9502, so zero, the default, names no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusSolicitacaoMaterial
  {
    AguardandoAprovacao = 9500 ,
    Aprovado = 9501 ,
    Reprovado = 9502 
  }
}
