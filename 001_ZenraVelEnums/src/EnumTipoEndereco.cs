/*
 * Address kinds 4100 to 4103. One identifier carries the accented letter ç.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoEndereco
  {
    Entrega = 4100,
    Faturamento = 4101 ,
    Cobrança = 4102 ,
    Principal = 4103 ,
  }
}
