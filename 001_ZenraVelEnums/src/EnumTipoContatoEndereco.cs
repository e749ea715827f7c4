/*
 * Five address contact kinds, contiguous from 4200 to 4204.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoContatoEndereco
  {
    Entrega = 4200 ,
    Faturamento = 4201 ,
    Cobranca = 4202 ,
    XML=4203,
    Estabelecimento = 4204
  }
}
