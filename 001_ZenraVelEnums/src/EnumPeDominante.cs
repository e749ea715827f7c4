/*
 * Three codes, 7800 to 7802, with no member at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumPeDominante
  {
    Destro = 7800 ,
    Canhoto = 7801,
    Ambidestro = 7802
    
  }
}
