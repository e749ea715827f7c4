/*
 * Game indicator codes run contiguously from 1300 to 1307, eight members in all.
 */
namespace ZenraVel.Enums
{
  public enum EnumIndicadorGame
  {
    AderenciaCoaching=1300 ,
    AderenciaPesquisa =1301,
    CoachingDetalhado=1302 ,
    PesquisaDetalhado=1303 ,
    AderenciaGeografica=1304 ,
    QuizInterativo = 1305,
    Produtividade = 1306,
    RegistroPonto = 1307
  }
}
