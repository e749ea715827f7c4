/*
 * Criterion kinds use nine contiguous codes, 3100 through 3108, with none at zero.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoCriterio
  {
    Padrao = 3100 ,
    Foto = 3101,
    Observacao = 3102  ,
    Item = 3103 ,
    ItemProduto = 3104 ,
    Ruptura = 3105 ,
    DemaisFormularios = 3106 ,
    RetornaMensagem = 3107 ,
    DemaisQuestionarios = 3108
  }
}
