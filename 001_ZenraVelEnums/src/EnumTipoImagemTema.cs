/*
 * Theme image slots are numbered 1 to 24 contiguously, twenty-four members with no repeats. Zero
 * names none, so an uninitialised field of this type has no member name and ToString prints "0".
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoImagemTema
  {
     BackGroundLandScape = 1 ,
     BackGroundPortable = 2 ,
     BackGroundSplash =3 ,
     BotaoOk =4 ,
     BotaoResponderQuiz = 5 ,
     BotaoPlay = 6 ,
     LabelEnviar = 7 ,
     LabelAtiva = 8 ,
     LabelInativa = 9 ,
     Dialog =10 ,
     FaseBloqueada = 11,
     FaseDesbloqueada =12 ,
     FaseRealizada =13,
     MolduraVideo = 14 ,
     SetaDireita = 15,
     SetaEsquerda = 16 ,
     LabelTextoAtiva = 17,
     LabelTextoInativa = 18 ,
     IconeRespostaNegativa =19,
     IconeRespostaPositiva = 20 ,
     IconeRespostaNaoRespondida = 21,
     AssistirTVNovamente = 22,
     LimparResposta = 23,
     Atualizar =24
  }
}
