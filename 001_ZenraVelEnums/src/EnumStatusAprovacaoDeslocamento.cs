namespace ZenraVel.Enums
{
  /// <summary>
  /// Approval states of a trip (Deslocamento.IdTipoStatusAprovacao). They share the 6400 block of
  /// EnumTipoStatusAprovacao: Deferido is its Aprovado code.
  /// </summary>
  public enum EnumStatusAprovacaoDeslocamento
  {
    Pendente = EnumTipoStatusAprovacao.Pendente,
    Deferido = EnumTipoStatusAprovacao.Aprovado
  }
}
