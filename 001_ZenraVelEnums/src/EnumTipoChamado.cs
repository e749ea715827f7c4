/*
 * Four ticket kinds coded 6000 to 6003, contiguous.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoChamado
  {
    Erro = 6000 ,
    Sugestao = 6001,
    Duvida = 6002 ,
    Suporte = 6003
  }
}
