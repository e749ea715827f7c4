/*
 * Five entry kinds with contiguous codes from 3400 to 3404.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoApontamento
  {
    Turno=3400 ,
    Almoco=3401,
    SaidaComAtestado = 3402,
    SaidaSemAtestado = 3403 ,
    Intervalo = 3404
  }
}
