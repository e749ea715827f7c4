/*
 * Nine area codes, numbered 1 through 9 with no gaps.
 */
namespace ZenraVel.Enums
{
  public enum EnumArea
  {
    Home = 1,
    Graficos = 2,
    Relatorios = 3,
    Painel = 4,
    Administrativo = 5,
    News = 6,
    Chat = 7,
    Rotas = 8,
    Servicos = 9

  }
}
