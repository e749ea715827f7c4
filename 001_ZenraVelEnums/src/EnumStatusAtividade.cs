/*
 * Activity statuses 1 to 4, so zero, the enum default, names no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumStatusAtividade
  {
    Liberada = 1,
    Finalizado = 2,
    NaoLiberada = 3,
    Aguardando = 4
  }
}
