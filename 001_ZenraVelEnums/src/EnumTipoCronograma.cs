/*
 * Schedule categories numbered 1 to 10 contiguously, so zero, the default, names none.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoCronograma
  {
    Banheiro = 1 ,
    Cabine = 2 ,
    ADM = 3,
    ColetaResiduos = 4,
    Lavacao = 5 ,
    TratamentoPiso = 6 ,
    Vidro = 7 ,
    AreaExterna =8 ,
    Bebedouro = 9 ,
    MaquinaLavadora = 10


  }
}
