/*
 * Two class kinds, 8000 and 8001, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoGradeAula
  {
    Pratica = 8000 ,
    Teorica = 8001
  }
}
