/*
 * Sub-feature kinds coded consecutively from 2400 through 2426, with no gaps.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoSubFuncionalidade
    {
        LinhaDoTempo = 2400,
        AderenciaCoaching = 2401,
        MinhasContribuicoes = 2402,
        Metas = 2403,
        Quiz = 2404,
        MateriaTreinamento = 2405,
        Repositorio = 2406,
        Biblioteca = 2407,
        MeusPedidos = 2408,
        Produtos = 2409,
        Clientes = 2410,
        Performance = 2411,
        Chamada = 2412,
        Avaliacao = 2413,
        Apuracao = 2414,
        BibliotecaRepositorio = 2415,
        PlanoAula = 2416,
        /// <summary>
        /// Codes 2417 to 2421 form the block of icon members, from OrdemIcone to InfoIcone.
        /// </summary>
        OrdemIcone = 2417,
        AtualizarIcone = 2418,
        MotivoIcone = 2419,
        AgendaIcone = 2420,
        InfoIcone = 2421,
        Efetividade = 2422,
        AprovacaoPedido = 2423,
        Matinal = 2424,
        Gerencial = 2425,
        /// <summary>
        /// Verba holds the highest code, 2426, so a new member would take 2427.
        /// </summary>
        Verba = 2426,
    }
}
