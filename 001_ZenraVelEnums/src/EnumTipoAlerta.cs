/*
 * Two alert kinds, 5500 and 5501, with none at the zero default.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAlerta
  {
    Alerta = 5500,
    Interacao = 5501

  }
}
