/*
 * Three client kinds, 4000 to 4002, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoCliente
  {
    Cliente = 4000 ,
    Distribuidor = 4001 ,
    Prospeccao = 4002
  }
}
