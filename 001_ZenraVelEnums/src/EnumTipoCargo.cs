/*
 * Twelve role codes run contiguously from 300 to 311. No member sits at zero, so
 * default(EnumTipoCargo) is unnamed.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoCargo
  {
    Supervisor = 300,
    Promotor = 301 ,
    GerenteFilial = 302 ,
    GerenteRegional = 303 ,
    Diretor = 304 ,
    Administrador = 305,
    Entregador = 306 ,
    Master = 307 ,
    Cliente = 308,
    Avaliador = 309,
    Executor = 310,
    AvaliadorUsuario = 311
  }
}
