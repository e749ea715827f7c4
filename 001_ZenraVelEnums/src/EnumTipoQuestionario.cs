/*
 * Questionnaire item kinds coded 500 through 535 with no gaps, from Padrao at the lowest code to
 * contact loading at the highest.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoQuestionario
    {
        Padrao = 500,
        Texto = 501,
        MultiplaEscolha = 502,
        Numerico = 503,
        Foto = 504,
        SimOuNao = 505,
        Monetario = 506,
        Data = 507,
        CNPJ = 508,
        Geolocalizacao = 509,
        Satisfacao = 510,
        DataAcao = 511,
        LoteAcao = 512,
        Smile = 513,
        Telefone = 514,
        Email = 515,
        Cidade = 516,
        CEP = 517,
        CriterioAcao = 518,
        Decimal = 519,
        QrCode = 520,
        CPF = 521,
        Assinatura = 522,
        Performance = 523,
        Tempo = 524,
        MultiplaEscolhaImagem = 525,
        QuestionarioItemProduto = 526,
        QuestionarioItemProdutoPadrao = 527,
        MascaraMonetariaBrasil = 528,
        Metragem = 529,
        QuantidadePorRegra = 530,
        DataAcaoSimples = 531,
        Hora = 532,
        MultiplaEscolhaUsuario = 533,
        CarregaContato = 534,
        /// <summary>
        /// No trailing comma follows this last member, so adding a kind needs a comma here, and the
        /// next free code is 536.
        /// </summary>
        CarregaContatoMultiplo = 535
    }
}
