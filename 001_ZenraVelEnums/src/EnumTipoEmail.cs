namespace ZenraVel.Enums
{
  /// <summary>
  /// Email kind codes start at 1 and have no domain block.
  /// </summary>
  public enum EnumTipoEmail
  {
    Teste = 1 ,
    Avaliacao = 2 ,
    Coaching = 3 ,
    Pesquisa = 4 ,
    DizAi = 5 ,
    ResetSenha = 6 ,
    ErroIntegracao = 7 ,
    RelatoriosAutomaticos = 8 ,
    Chamado = 9,
    Ruptura = 10

  }
}
