/*
 * Indicator kinds run contiguously from 1 to 11. The trailing comma after the last member is legal
 * C# and adds no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoIndicadorGamefication
  {
    QuestionarioSegmento =1 ,
    Pesquisa =2 ,
    QuestionarioQuantidade = 3 ,
    Login =4 ,
    HorarioCheckIn = 5 ,
    HorarioCheckOut = 6 ,
    BateriaCarregadaSincronismo =7 ,
    SincronismoResidencia =8 ,
    Falta =9 ,
    QuestionarioVestimentaAdequada = 10 ,
    QuestionarioBrindesEntregues = 11,
  }
}
