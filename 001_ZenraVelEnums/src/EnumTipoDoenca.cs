/*
 * Two condition kinds, 7600 and 7601, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDoenca
  {
    Alergia = 7600 ,
    Doenca = 7601

  }
}
