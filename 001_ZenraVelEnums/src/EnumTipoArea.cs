/*
 * Two area kinds, 800 and 801, so zero matches neither.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoArea
  {
    Web = 800 ,
    App = 801
  }
}
