/*
 * Two contribution kinds, 2500 and 2501, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoContribuicao
  {
    Cliente= 2500 ,
    Usuario = 2501
  }
}
