/*
 * Nine quiz question kinds, 2900 to 2908; the image variants of true/false and multiple choice
 * come last, not beside their plain forms.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoPerguntaQuizInterativo
    {
        VerdadeiroOuFalso = 2900,
        MultiplaEscolha = 2901,
        EscolhaUnicaSemImagem = 2902,
        EscolhaUnicaComImagem = 2903,
        CompleteAsLacunas = 2904,
        RespostaCasada = 2905,
        PuxaEArrasta = 2906,
        VerdadeiroOuFalsoComImagem = 2907,
        MultiplaEscolhaComImagem = 2908
    }
}
