/*
 * Three course step kinds with contiguous codes from 8200 through 8202.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoEtapaModuloCurso
  {
    Video = 8200 ,
    Documento = 8201 ,
    Avaliacao = 8202

  }
}
