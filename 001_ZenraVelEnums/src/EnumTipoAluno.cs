/*
 * Four student kinds coded 8900 to 8903 without gaps.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAluno
  {
    Mensalista = 8900 ,
    AulaExperimental = 8901 ,
    Inadimplente = 8902 ,
    Bolsista = 8903

  }
}
