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
    Ruptura = 10,
    /// <summary>
    /// Names that Funcoes.Email.SelectCorpoEmail uses: the reset and coaching kinds keep their
    /// codes above; ConfirmacaoEmail takes the next free code.
    /// </summary>
    RecuperacaoSenha = ResetSenha,
    EmailCoachingLanrirel = Coaching,
    ConfirmacaoEmail = 11

  }
}
