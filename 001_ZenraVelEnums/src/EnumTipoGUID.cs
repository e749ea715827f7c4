/*
 * GUID kinds numbered 1 to 14 contiguously. No member is zero, so default(EnumTipoGUID) names
 * nothing.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoGUID
  {
    Avaliacao = 1 ,
    AvaliacaoImagem = 2,
    AvaliacaoClienteQuestionario = 3 ,
    Deslocamento = 4 ,
    LocalIntermadiario = 5 ,
    RotaResposta=6 ,
    RotaClienteQuestionarioResposta = 7 ,
    ClienteProspeccao = 8,
    Pedido = 9 ,
    Logistica = 10 ,
    JustificativaImagem = 11 ,
    Chamado = 12 ,
    ChamadoAnexo = 13 ,
    HistoricoChamada = 14
  }
}
