/*
 * Report identifiers mostly rise from 1 in source order up to 159, the highest code. Codes 22, 44,
 * 47, 126 to 128, 132, 135, 136 and 139 to 142 are never assigned. Three members declared after 91
 * take the lower values 46, 45 and 42, so source order is not numeric order. No code is assigned
 * twice, so each integer maps back to exactly one name through Enum.ToString.
 */
namespace ZenraVel.Enums
{
  public enum EnumRelatorio
  {
    AnaliticoPedidoBrasabex= 1,
    ExtratoPedidoBrasabex = 2,
    AnaliticoPesquisaVillage = 3,
    AnaliticoExecucaoFini = 4,
    AnaliticoPesquisaFini = 5,
    AnaliticoExecucaoBrasabex = 6,
    AnaliticoPesquisaCoop = 7,
    AnaliticoPontoEletronicoVillage = 8,
    AnaliticoPontoEletronicoCoop = 9,
    AnaliticoPedidoBrivabex = 10,
    AnaliticoPesquisaDegustagoraCoop = 11,
    AnaliticoPesquisaRepositorCoop = 12,
    JustificativaVillage = 13,
    JustificativaCoop = 14,
    JustificativaLanrirel = 15,
    AnaliticoPesquisaVillageMontagem = 16,
    AnaliticoExecucaoAMAServicos = 17 ,
    JustificativaAMAServicos = 18,
    JustificativaIxvaTor = 19,
    AnaliticoPesquisaIxvaTor = 20,
    AnaliticoVisitasIxvaTor = 21,
    /// <summary>
    /// Code 22 is skipped, so casting 22 yields an unnamed value that Enum.IsDefined rejects and
    /// ToString prints as "22".
    /// </summary>
    AnaliticoFechamentoVillage = 23,
    AnaliticoExecucaoIxvaTor = 24,
    ClientesSempedidoBrasabex = 25,
    AnaliticoPesquisaBacalhau = 26,
    AnaliticoPedidoTelnoNor = 27,
    ClientesSempedidoTelnoNor = 28,
    AnaliticoPesquisaSelsara = 29,
    AnaliticoPesquisaSelsaraPromo = 30,
    ApontamentoUsuarioSelsaraPromo = 31,
    ApontamentoUsuarioSelsaraPiloto = 32,
    EstoqueSelsaraPiloto = 33,
    PrecoModaSelsaraPiloto = 34,
    VisitasSelsaraPiloto = 35,
    ApontamentoUsuarioAMAServico = 36,
    PontoExcel = 37,
    PontoTxt = 38,
    AnaliticoFechamentoSelsara = 39,
    PontoEletronicoSelsara = 40,
    RelatorioPesquisaAnaliticosSelsara = 41,
    /// <summary>
    /// The run jumps from 41 to 43, because code 42 belongs to a member declared further down,
    /// after 91.
    /// </summary>
    EstoqueSelsara = 43,
    /// <summary>
    /// Codes 44 and 47 stay unassigned, while 45 and 46 are taken by members declared further down.
    /// </summary>
    RelatorioPDVIdeal=48,
    RelatorioAlbumFotos=49,
    PontoEletronicoCyrofen=50,
    AnaliticoExecucaoCyrofen = 51,
    NotaPDVIdeal = 52,
    HumorUsuario = 53,
    HumorUsuarioAmaServicos = 54,
    AcessosSydezo = 55,
    PesquisaCestosSelsara = 56,
    PesquisaCestosAMA =57,
    EspelhoPontoEletronico = 58,
    ArquivoAFDCyrofen = 59,
    ArquivoAFDTCyrofen = 60,
    ArquivoACJEFCyrofen = 61,
    AnaliticoExecucaoBacalhau = 62,
    AnaliticoCronogramaCyrofen = 63,
    EspelhoPontoEletronicoV3Cyrofen = 64,
    EspelhoPontoEletronicoV3 = 65,
    BookCronogramaCyrofen = 66,
    BookCronogramaLanrirel = 67,
    PesquisaCaltetia = 68,
    EspelhoPontoEletronicoEvsavia = 69,
    EspelhoHumorEvsavia = 70,
    TreinamentoAnaliticoCyrofen = 71,
    TreinamentoPDFCyrofen = 72,
    TreinamentoAnaliticoLanrirel = 73,
    TreinamentoPDFLanrirel = 74,
    AcessosPositivacao = 75,
    PDVIdeal = 76,
    NotaPDV = 77,
    AtendimentoNortalor = 78,
    PesquisasNortalor =79,
    Formulario1Nortalor=80,
    Formulario2Nortalor=81,
    Formulario3Nortalor=82,
    Formulario4Nortalor=83,
    Formulario5Nortalor=84,
    Formulario6Nortalor=85,
    Formulario7Nortalor=86,
    Formulario8Nortalor=87,
    RelatorioPesquisaPrecoGarsator=88,
    RelatorioPontoEletronicoGarsator=89,
    RelatorioPontoEletronicoMelreRix=90,
    RelatorioValidadeGarsator=91,
    /// <summary>
    /// This member and the next two fill 46, 45 and 42. Enum.GetValues sorts by value, so they come
    /// back interleaved with 41, 43 and 48, not after 91.
    /// </summary>
    RelatorioFechamentoPontoSelsaraAnalitico=46,
    /// <summary>
    /// The identifier contains the accented letter á. C# accepts Unicode letters, but a name-based
    /// Enum.Parse must match the accent exactly.
    /// </summary>
    Relatorio4VisitasPorUsuárioSelsaraAnalitico=45,
    RelatorioApontamentoSelsaraAnalitico=42,
    PesquisaMultipla=92,
    RelatorioTransporte=93,
    /// <summary>
    /// This identifier and the next contain ç, ã and ê, so text comparisons against these names
    /// need the exact accented spelling.
    /// </summary>
    PrecoConcorrenciaExecuçãoMultipla=94,
    OcorrênciaDaConcorrência=95,
    AcoesDaConcorrencia = 96,
    NotaPDVIdealConsolidadoSelsara= 97,
    NotaPDVIdealConsolidadoAma = 98,
    RelatorioPesquisaAnaliticosAurora= 99,
    RelatorioPesquisaAnaliticosAuroraPreco=100,
    RelatorioAnaliticosAuroraPontoEletronico= 101,
    RelatorioAnaliticoHunter=102,
    RelatorioTransporteGarsator = 103,
    RelatorioMetragemMivato=104,
    RelatorioRA=105,
    RelatorioCheckListMateriais=106,
    RelatorioCurso=107,
    BoasPraticas=108,
    /// <summary>
    /// This identifier is lowercase. Enum.Parse is case-sensitive by default, so "Inventario"
    /// matches it only with ignoreCase set.
    /// </summary>
    inventario=109,
    RelatorioCronogramaMivato=110,
    RelatorioContatos=111,
    RelatorioCOR=112,
    ExecucaoCampanhas=113,
    InvertarioAMA=114,
    ExecucaoCampanhasAMA=115,
    BoasPraticasAMA =116,
    CronogramaMelsarix=117,
    AnaliticoPedidoCyvilia=118,
    ClientesSempedidoCyvilia=119,
    ResultadoSuperior=120,
    AgendaAdvisor=121,
    RelatorioRDP=122,
    LogEmailRelatorioFinal=123,
    RelatorioAOR=124,
    CronogramaMSB = 125,
    /// <summary>
    /// The run jumps from 125 to 129, leaving 126 to 128 with no member.
    /// </summary>
    FarraialCheckoutsAMA = 129,
    FarraialCheckoutsSelsara = 130,
    EstoqueWaferCampanhaNatal2024AMA = 131,
    /// <summary>
    /// Code 132 is skipped.
    /// </summary>
    EstoqueWaferCampanhaNatal2024Selsara = 133,
    AnaliticoFechamentoGarsator=134 ,
    /// <summary>
    /// Codes 135 and 136 are skipped after 134.
    /// </summary>
    RelatorioMetragemSelrozo=137,
    RelatorioCronogramaSelrozo=138,
    /// <summary>
    /// Codes 139 to 142 are skipped. From here the values run contiguously up to 159.
    /// </summary>
    RelatorioAnaliticoCheckListUnidas=143,
    TreinamentoAnaliticoMelsarix = 144,
    RelatorioAnaliticoCheckListMivato=145,
    RelatorioAnaliticoCheckListRenrofen=146,
    RelatorioAnaliticoProcessosUnidas=147,
    RelatorioAnaliticoCheckListZalraLor=148,
    RelatorioAnaliticoCheckListAponto=149,
    RelatorioAnaliticoPesquisaFendaren=150,
    RelatorioAgendaPrevistoRealizadoJustificadoIxranoMelsarix=151,
    RelatorioAgendaClienteFendaren=152,
    RelatorioAnaliticoPesquisaSatisfacao=153,
    RelatorioAnaliticoEstoqueLitoral=154,
    RelatorioAnaliticoPontoExtraLitoral=155,
    RelatorioAnaliticoCaixasMovimentadasLitoral=156,
    RelatorioAnaliticoCheckListIxranoMelsarix=157,
    RelatorioAnaliticoCronogramaAnalitico=158,
    RelatorioAnaliticoCheckListDeVisita=159
  }
}
