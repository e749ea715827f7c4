/*
 * Stock flow kinds 5100, 5101, 5103 and 5104, so 5102 names no member.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFluxoEstoque
  {
    Entrada = 5100 ,
    Saida = 5101 ,
    Perdas = 5103 ,
    EntradaManual = 5104


  }
}
