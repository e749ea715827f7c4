/*
 * Two discount kinds, 4700 and 4701, so zero names neither.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDesconto
  {
    FormaPagemento =4700 ,
    Promocao = 4701 
  }
}
