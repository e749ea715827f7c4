/*
 * Three sequential statuses, 10900 to 10902, with none at the zero default.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusAvaliacaoImovel
  {
    Agendada = 10900 ,
    PendenteAssinatura = 10901 ,
    Finalizada = 10902 
  }
}
