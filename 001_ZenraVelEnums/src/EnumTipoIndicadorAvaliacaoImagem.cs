/*
 * Two indicator kinds, 9000 and 9001, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoIndicadorAvaliacaoImagem
  {
    Superior = 9000 ,
    Subordinado = 9001 
  }
}
