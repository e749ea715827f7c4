/*
 * Rule kinds coded consecutively from 2200 through 2262, one code for each configurable behavior,
 * such as mandatory photos, check-in radius, order calculation or facial validation thresholds.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRegra
    {
        QuantidadePDVPorCoaching = 2200,
        RangeAderenciaCorFarol = 2201,
        TamanhoImagem = 2202,
        QuantidadeImagemPorOpcao = 2203,
        TempoLocalizacaoUsuario = 2204,
        ProdutoAgrupado = 2205,
        QtdePorSemanaPDV = 2206,
        RupturaObrigatoria = 2207,
        ColetaEstoquePedidoObrigatorio = 2208,
        CheckOutObrigarotio = 2209,
        FotoAntesObrigatorio = 2210,
        FotoDepoisObrigatorio = 2211,
        RaioAderenciaCheckInCheckOut = 2212,
        EsconderCheckInCheckOut = 2213,
        CalculoPedidoQuantidadePorProduto = 2214,
        CalculoPedidoQuantidadePorCarrinho = 2215,
        PedidoPorFamilia = 2216,
        FormularioObrigatorio = 2217,
        NaoMostrarBotaoForaRota = 2218,
        InclusaoAgendaApp = 2219,
        EnviaNotificacaoCheckInCheckOutForaRota = 2220,
        ExibirApenasClientesAgendados = 2221,
        RemoveObrigatoriedadeFormulario = 2222,
        /// <summary>
        /// The PedidoModulo members are not adjacent: modules 2 and 1 sit at 2223 and 2224, and
        /// module 3 sits at 2258.
        /// </summary>
        PedidoModulo2DigitarValorProduto = 2223,
        PedidoModulo1ValorProdutoQuantidade = 2224,
        EsconderPerguntaHumorLogin = 2225,
        QuantidadeMetrosQuadradosAlunoQuadra = 2226,
        ValidacaoFacialCadastro = 2227,
        /// <summary>
        /// Facial validation has separate codes for registration, entry and exit, plus 2231 and
        /// 2232 for similarity and brightness.
        /// </summary>
        ValidacaoFacialPontoEntrada = 2228,
        ValidacaoFacialPontoSaida = 2229,
        FormularioPreenchidoDia = 2230,
        SimilaridadeReconhecimentoFacial = 2231,
        BrilhoReconhecimentoFacial = 2232,
        UtilizaIntegracaoTaticalUpGeracaoAutomática = 2233,
        OrdenaClientesPorDistancia = 2234,
        TransformaResultadosAvaliacaoPerformancePontos = 2235,
        DiasBloqueioParaRealizarPedido = 2236,
        QuantidadeMaximadeSolicitacaodeMaterialPorPDVMensal = 2237,
        GrupoProdutoCliente = 2238,
        FotoCheckIn = 2239,
        FotoCheckOut = 2240,
        LojasUsuarioEPI = 2241,
        SolicitacaoMaterialSemBandeira = 2242,
        MaximoDeFrentes = 2243,
        ProdutosObrigatoriosFormulario = 2244,
        AgruparPorSubCategoria = 2245,
        AgruparPorFamilia = 2246,
        BloquearRevisita = 2247,
        /// <summary>
        /// From 2248 to 2251 the names are all upper case; ToString and Enum.Parse use them exactly
        /// as written, so text matching must keep that case unless a case-insensitive overload is
        /// used.
        /// </summary>
        EXIBIRTEMPODAVISITAPDV = 2248,
        REPLICARAVALIACAOCLIENTEQUESTIONARIOPORIDCRITERIO = 2249,
        FORMULARIOCATEGORIA = 2250,
        FORMULARIOSEGMENTO = 2251,
        QtdePorMesEPDV = 2252,
        MostraClienteProspeccaoApp = 2253,
        QRCodeViaURL = 2254,
        InibirQuestionarioRealizadoPeriodo = 2255,
        BuscarClientesSomenteDaAgenda = 2256,
        ShareClienteMenorOuIgualAoTotal = 2257,
        PedidoModulo3ProdutoPrecoImpostoPorCliente = 2258,
        ExibirTarefasCronograma = 2259,
        DescontoPermitidoPedido = 2260,
        BonificacaoPermitidaPedido = 2261,
        /// <summary>
        /// This last member, 2262, has no trailing comma; a new rule needs one here and would take
        /// code 2263.
        /// </summary>
        QuantidadeDiasPermitidosAlterarAgenda = 2262
    }
}
