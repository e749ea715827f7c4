/*
 * File kinds 2800 to 2808. One identifier contains an accented í.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoArquivo
  {
    Word = 2800 ,
    Excel = 2801 ,
    Imagem = 2802 ,
    Vídeo = 2803 ,
    PDF = 2804 ,
    PPT=2805 ,
    TXT = 2806 ,
    YouTube = 2807,
    Online = 2808
  }
}
