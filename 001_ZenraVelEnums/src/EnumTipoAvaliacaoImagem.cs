/*
 * Image evaluation kinds run contiguously from 1400 to 1408, nine members with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAvaliacaoImagem
  {
    Coaching= 1400 ,
    Preco = 1401 ,
    Ruptura = 1402 ,
    SharedeGondola = 1403 ,
    DizAi = 1404 ,
    AcaoNoPDV = 1405 ,
    FotoExecucaoAntes = 1406 ,
    FotoExecucaoDepois=1407 ,
    Questionario = 1408
  }
}
