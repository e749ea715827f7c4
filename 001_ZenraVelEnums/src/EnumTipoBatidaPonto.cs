/*
 * Six kinds coded 9300 through 9305 with no gaps.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoBatidaPonto
  {
    Entrada = 9300,
    Saida = 9301,
    InicioIntervalo = 9302,
    VoltaIntervalo = 9303,
    InicioHorasExtras =9304 ,
    TerminoHorasExtras = 9305
  }
}
