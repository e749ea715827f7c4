/*
 * Route statuses 3800 to 3803, contiguous, four members in total.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusRota
  {
    SemVeiculo = 3800 ,
    NaoIniciada = 3801 ,
    Iniciada = 3802 ,
    Finalizada = 3803 
  }

}
