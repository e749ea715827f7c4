/*
 * Two codes, 5700 and 5701. The second identifier contains an accented letter.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAgendaJustificativa
  {
    PDVFechado= 5700 ,
    AusênciaMedica = 5701
  }
}
