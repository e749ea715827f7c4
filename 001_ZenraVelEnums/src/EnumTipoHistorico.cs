/*
 * History kinds use five contiguous codes from 2300 through 2304.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoHistorico
  {
    ObservacaoUsuario = 2300 ,
    ObservacaoCliente = 2301 ,
    CoachingUsuario = 2302 ,
    PDVCoaching = 2303 ,
    PDVPesquisa = 2304

  }
}
