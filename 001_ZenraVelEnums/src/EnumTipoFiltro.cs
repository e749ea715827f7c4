/*
 * Filter kinds 1 to 3, so zero, the default, matches none.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFiltro
  {
    MultiplaEscolha = 1 ,
    EscolhaUnica = 2 ,
    Data = 3 

  }
}
