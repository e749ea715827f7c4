/*
 * Language codes 1 to 3, so the default value 0 names no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumIdioma
  {
    Portugues = 1 ,
    Ingles = 2,
    Espanhol = 3
    
  }
}
