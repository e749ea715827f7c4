/*
 * Step kinds with small explicit codes; 1 through 9 are consecutive, then the numbering jumps
 * ahead.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoPasso
    {
        Avaliacao = 1,
        PreCoaching = 2,
        PosCoaching = 3,
        Pesquisa = 4,
        Coaching = 5,
        InformacoesAdicionais = 6,
        PesquisaFixo = 7,
        PesquisaRespostaSim = 8,
        PesquisaRespostaNao = 9,
        /// <summary>
        /// Codes 10 to 21 and 26 have no member, so casting those integers gives a value no name
        /// matches.
        /// </summary>
        Infra = 22,
        Pessoas = 23,
        Processos = 24,
        Voc = 25,
        DizAi = 27,
        CadastroAtendimento = 28,
        DetalheAtendimento = 29,
        Roteiro = 30,
        AreaVendas = 31,
        RupturaMix = 32,
        Abastecimento = 33,
        Exposicao = 34,
        PosicionamentoGondola = 35,
        Precificacao = 36,
        Merchandising = 37,
        PontoExtra = 38,
        Limpeza = 39,
        Fechamento = 40,
        Curso = 41,
        DivisorPrimario = 42,
        DivisorSecundario = 43,
    }
}
