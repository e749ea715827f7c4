/*
 * Quiz statuses 1 to 3, so the zero default matches no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusQuizInterativo
  {
    Realizado = 1 ,
    Ativo = 2 ,
    Bloqueado =3 
  }
}
