/*
 * Contact kinds coded 100, 101 and 102, so zero names none.
 */
using ZenraVel.Atributos;

namespace ZenraVel.Enums
{
  public enum EnumTipoContato
  {
    Telefone = 100 ,
    Celular = 101 ,
    Email = 102
  }
}
