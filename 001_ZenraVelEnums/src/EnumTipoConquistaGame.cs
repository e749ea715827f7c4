/*
 * Four achievement kinds with contiguous codes from 7200 through 7203.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoConquistaGame
  {
    Pesquisador = 7200,
    Hunter = 7201,
    Coaching = 7202,
    Vendedor = 7203
  }
}
