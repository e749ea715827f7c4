/*
 * Payment method codes 4500 to 4505, one per member, with no gaps.
 */
namespace ZenraVel.Enums
{
  public enum EnumFormaPagamento
  {
    CartaoCredito=4500 ,
    CartaoDebito=4501 ,
    Boleto = 4502 ,
    Dinheiro = 4503 ,
    Cheque = 4504 ,
    Transferencia = 4505
    
  }
}
