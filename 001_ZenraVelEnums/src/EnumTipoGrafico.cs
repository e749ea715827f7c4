/*
 * Chart kinds 1 to 3, so the zero default names none.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoGrafico
  {
    Linha = 1 ,
    Coluna = 2,
    Pizza = 3
  }
}
