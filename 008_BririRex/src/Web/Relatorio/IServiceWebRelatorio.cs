/*
 * Declares a WCF service contract for report queries, covering image galleries, dashboards,
 * analytic and synthetic reports, time-clock records, schedules and checklists. Most operations
 * take a company id, a user id, a set of int[] filters and a date window. The result is always
 * wrapped in Retorno<T>, where T is a typed DTO list, a single DTO, a DataSet, a List<DataSet>, a
 * string or an int. The contract declares no sessions or callbacks, so nothing in it ties one call
 * to another, and each call carries its full filter set as arguments. WCF builds messages from
 * operation and parameter names, so renaming either one changes the wire shape that existing
 * clients were generated against.
 */
using QualeMex.Avaliacoes;
using QualeMex.AvaliacaoImovels;
using QualeMex.Global;
using QualeMex.PontoEletronico;
using QualeMex.Relatorios;
using QualeMex.RelatorioCoachingPDF;
using QualeMex.ServicosFacilities;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace BririRex.Web.Relatorio
{
    /// <summary>
    /// The contract name comes from the interface name, because no Name is given in the attribute.
    /// WCF does not allow two operations with the same name in one contract, so every variant below
    /// needs its own distinct method name rather than an overload.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebRelatorio
    {
        /// <summary>
        /// IdCliente is an array while the company and user are single ids, so one call can cover
        /// several clients. The result is a typed list rather than a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<List<IndicadoresHomeDTO>> SelectIndicadoresHome(int IdEmpresa, int IdUsuario, int[] IdCliente);

        /// <summary>
        /// Takes several evaluation ids at once, plus two scalar type ids in front. The first two
        /// parameters are both int, so passing them in swapped order compiles without error.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagem(int IdTipoAvaliacaoImagem, int IdTipoFormulario, int[] IdAvaliacao, int IdUsuario);

        /// <summary>
        /// Identifies the evaluations by a GUID string instead of numeric ids. The parameter is
        /// string, not System.Guid, so the contract does not check its format.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagemGUID(string GUID, int IdUsuario);

        /// <summary>
        /// Gallery for a single IdAvaliacao. It yields the same RelatorioAvaliacaoImagemDTO rows as
        /// the two lookups above.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoGaleriaImagem(int IdAvaliacao, int IdUsuario);

        /// <summary>
        /// In the gallery operations the date window comes first and IdUsuario comes before
        /// IdEmpresa. The eleven int[] filters then run from IdDiretoria to IdPromotor, then
        /// IdBandeira, IdRede and IdCliente. Positional calls must keep exactly that order, because
        /// the compiler cannot tell the arrays apart.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodo(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente);

        /// <summary>
        /// Same parameter list as SelectGaleriaImagensPeriodo, with a trailing string[] GUID. The
        /// date and hierarchy filters and a set of GUIDs are therefore sent together in one call.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensGUID(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string[] GUID);

        /// <summary>
        /// Compared with SelectGaleriaImagensPeriodo, this inserts IdCargo between IdPromotor and
        /// IdBandeira and adds a scalar IdTipoIndicador at the end. Because that value is a single
        /// int, each call covers one indicator type.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeral(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// Parameter list is identical to SelectGaleriaImagensPeriodoGeral. Callers choose between
        /// the two only by the operation they invoke.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeralFacilities(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// Narrower filters than the other galleries: only IdCliente, IdCargo and IdUsuarios arrays
        /// plus IdTipoIndicador. It returns RelatorioCronogramaImagemDTO rather than
        /// RelatorioAvaliacaoImagemDTO.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioCronogramaImagemDTO>> SelectGaleriaImagensCronograma (DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa,int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdTipoIndicador);

        /// <summary>
        /// This is SelectGaleriaImagensPeriodo plus a trailing IdTipoIndicador, with no IdCargo.
        /// Reusing an argument list built for SelectGaleriaImagensPeriodoGeral would shift every
        /// array after IdPromotor by one slot.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensSelsara(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// Parameter list matches SelectGaleriaImagensPeriodoGeral, IdCargo included, so the same
        /// arguments can be passed to either operation.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRia(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// The shape is identical to SelectGaleriaImagensQuadaRia. The two are separate
        /// operations only by name.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRiaAbastecimento(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// Returns a single string rather than structured rows. The parameter names are lower-camel
        /// here, and WCF uses them as message element names, so changing their casing changes the
        /// wire contract.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectDashBoard(int idEmpresa, int idUsuario);

        /// <summary>
        /// Same two inputs and the same string result type as SelectDashBoard. Only the operation
        /// name separates them.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectPaginaPainel(int idEmpresa, int idUsuario);

        /// <summary>
        /// tipo is a free-form string, so the contract accepts any value. The same idEmpresa,
        /// idUsuario and tipo triple also drives the next two operations.
        /// </summary>
        [OperationContract]
        Retorno<List<IndicadoresDashBoardDTO>> SelectIndicadoresDashBoard(int idEmpresa, int idUsuario, string tipo);

        /// <summary>
        /// Same three inputs as SelectIndicadoresDashBoard, but it returns RankMetaRealDTO rows.
        /// </summary>
        [OperationContract]
        Retorno<List<RankMetaRealDTO>> SelectRankMetaRealHome(int idEmpresa, int idUsuario, string tipo);

        /// <summary>
        /// Same three inputs again. Unlike SelectIndicadoresHome at the top, it takes no IdCliente
        /// array.
        /// </summary>
        [OperationContract]
        Retorno<List<IndicadoresClienteDashBoardDTO>> SelectIndicadoresHomeCliente(int idEmpresa, int idUsuario, string tipo);

        /// <summary>
        /// In the DataSet reports, IdEmpresa comes before IdUsuario and the date window comes last,
        /// the reverse of the galleries, so the two families cannot share positional argument
        /// lists. This one takes the eight arrays from IdDiretoria to IdPromotor, plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Reduced filter set: only the IdDiretoria, IdRegional, IdFilial and IdPromotor arrays,
        /// with no IdDiretor, IdGerente or IdSupervisor arrays.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaDegustadoraCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioPesquisaDegustadoraCoopAnalitico.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaRepositorCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes the eight arrays from IdDiretoria to IdPromotor, like
        /// SelectRelatorioPesquisaAnalitico, but has no IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioExecucaoAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The widest of the analytic filters: the eight arrays from IdDiretoria to IdPromotor,
        /// then IdCargo, IdBandeira, IdRede and IdCliente in that order, before the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameter list as SelectAvaliacaoPesquisaAnalitico, exposed as a separately named
        /// operation.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaAnaliticoExtracao(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Only the IdFilial, IdPromotor and IdCargo arrays filter this report. It has no
        /// IdDiretoria or IdRegional.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFechamentoSomatoria(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioFechamentoSomatoria.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFechamento(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// This and the next two operations share the eight-array filter without IdCargo, the same
        /// shape as SelectRelatorioExecucaoAnalitico.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same shape as SelectAvaliacaoPesquisaSinteticoPreco.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoRuptura(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same shape again, so only the operation name distinguishes the three synthetic reports.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoShareGondola(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Looks up a single IdAvaliacao and takes no company id. IdAvaliacao comes before
        /// IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaFormulario(int IdAvaliacao, int IdUsuario);

        /// <summary>
        /// The order differs from its neighbours: IdCargo comes first, even before IdEmpresa. The
        /// trailing arrays run IdCliente, IdRede, IdBandeira, the reverse of
        /// SelectAvaliacaoPesquisaAnalitico. Since all of them are int[], a misplaced argument
        /// still compiles.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaPDV(int[] IdCargo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCliente, int[] IdRede, int[] IdBandeira, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus an IdFormulario array, so several forms can be selected in one
        /// call.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoCoachingAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter with no form or cargo filter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoCoachingPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes only company and user, with no filters or dates, and returns one
        /// RelatorioUltimosCoachingsDTO rather than a list.
        /// </summary>
        [OperationContract]
        Retorno<RelatorioUltimosCoachingsDTO> SelectAvaliacaoCoachingPerformance(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Same parameter list as SelectAvaliacaoCoachingAnalitico, including the IdFormulario
        /// array.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoDizAiAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The shape matches SelectGaleriaImagensSelsara.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensDizAi(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador);

        /// <summary>
        /// IdEmpresa is the third argument here, after IdAvaliacao and IdUsuario, whereas the
        /// filter reports put it first.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItem(int IdAvaliacao, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Adds an IdCargo array to the single-evaluation lookup above.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProduto(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo);
        
        /// <summary>
        /// Same parameters as SelectAvaliacaoPesquisaQuestionarioItemProduto.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionario(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo);

        /// <summary>
        /// Covers a date range and a filter set rather than one evaluation. IdCliente is the first
        /// array, ahead of IdDiretoria, and IdBandeira comes before IdRede.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameter list as SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdUsuario comes before IdEmpresa, and only the date window follows.
        /// SelectEspelhoPontoPDF further down takes the same three kinds of input in the opposite
        /// id order.
        /// </summary>
        [OperationContract]
        Retorno<List<PontoEletronicoPDFDTO>> SelectPontoEletronicoPDF(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes no user id and no filters, only the company and the dates.
        /// </summary>
        [OperationContract]
        Retorno<List<PontoEletronicoUsuarioDTO>> SelectPontoEletronicoSintetico(int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same inputs as SelectPontoEletronicoSintetico, but it returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPontoEletronicoTxt(int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same inputs and DataSet result as SelectPontoEletronicoTxt.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPontoEletronicoAFDT(int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same inputs and DataSet result as SelectPontoEletronicoTxt.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPontoEletronicoACJEF(int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Keyed only by user and dates, with no company id.
        /// </summary>
        [OperationContract]
        Retorno<List<PontoEletronicoUsuarioDetalheDTO>> SelectPontoEletronico(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes one IdDeslocamento and returns a single detail object, not a list.
        /// </summary>
        [OperationContract]
        Retorno<PontoEletronicoDetalheDTO> SelectPontoEletronicoDetalhe(int IdUsuario, int IdDeslocamento);

        /// <summary>
        /// Keyed by IdAvaliacaoCliente and returns a single CheckInPDVDTO.
        /// </summary>
        [OperationContract]
        Retorno<CheckInPDVDTO> SelectAvaliacaoCheckInPDV(int IdAvaliacaoCliente, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Eight-array filter, the same shape as SelectRelatorioExecucaoAnalitico.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioClientesSemPedido(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Lower-camel idUsuario and idEmpresa, in that order, come before the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPedidoResumido(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// NumeroPedido is a string placed between the company id and the dates, so the contract
        /// does not require it to be numeric.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPedidoDetalhado(int idUsuario, int idEmpresa, string NumeroPedido, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same inputs as SelectPedidoResumido.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPedidoAnalitico(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdEmpresa is the only parameter, so callers cannot pass a date range or any filter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPerformance(int IdEmpresa);

        /// <summary>
        /// Same eight-array shape as SelectRelatorioExecucaoAnalitico, only wrapped across several
        /// lines.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAtendimentoSintetico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                                                 int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                                                 int[] IdGerenteFilial, int[] IdSupervisor,
                                                                 int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Drill-down by a single IdAtendimento. This and the next two operations share the same
        /// three ids in the same order.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAtendimentoSinteticoQuestionario(int IdAtendimento, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Same three ids as SelectAtendimentoSinteticoQuestionario.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAtendimentoSinteticoCriterioAcao(int IdAtendimento, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Same three ids as SelectAtendimentoSinteticoQuestionario.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAtendimentoSinteticoCadastro(int IdAtendimento, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// User first, then company, with no date window.
        /// </summary>
        [OperationContract]
        Retorno<List<ChatDTO>> SelectConversasChat(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Four-array filter (IdDiretoria, IdRegional, IdFilial, IdPromotor) with IdUsuario before
        /// IdEmpresa, the reverse of most DataSet reports here.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioJustificativa(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioJustificativa.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioSincronismo(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// SelectRelatorioJustificativa's parameters plus IdCargo after IdPromotor.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPontoEletronicoAnalitico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioJustificativa, without the IdCargo of the variant
        /// above.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPontoEletronicoAnaliticoWeb(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// No filter arrays. Returns LocalIntermediarioDTO rows for a user and a date window.
        /// </summary>
        [OperationContract]
        Retorno<List<LocalIntermediarioDTO>> SelectDetalhePontoEletronico(int IdUsuario, int IdEmpresa,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes a single DataReferencia instead of a start and end date. It accepts both
        /// IdPromotor and IdUsuarios arrays.
        /// </summary>
        [OperationContract]
        Retorno<List<EspelhoPontoEletronicoDTO>> SelectEspelhoPontoEletronico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios,
                                                                 int[] IdCargo, int[] IdCliente, DateTime DataReferencia);

        /// <summary>
        /// The name has no Select prefix. Company comes before user, with a four-array filter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> RelatorioAnaliticoCheckListDeVisita(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Uses a date window instead of one DataReferencia, drops IdCargo, and returns totals
        /// DTOs.
        /// </summary>
        [OperationContract]
        Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> SelectEspelhoPontoEletronicoV3(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios,
                                                                int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioJustificativa.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioUsabilidade(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Adds IdCategoria, IdSubCategoria and IdProduto arrays after the four-array filter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioSaidaProdutos(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCategoria
            , int[] IdSubCategoria, int[] IdProduto, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// User first, company second, no filters.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoRelatorioDTO>> SelectTipoRelatorio(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Takes a single scalar IdFuncionalidade after the company and user ids.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEmpresaDTO>> SelectRelatorioEmpresa(int IdEmpresa, int IdUsuario, int IdFuncionalidade);

        /// <summary>
        /// This and the next three operations take the same eight-array filter, with company before
        /// user.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPesquisaCheckInCheckOutGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectPesquisaCheckInCheckOutGeral.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPesquisaUnificada(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectPesquisaCheckInCheckOutGeral. It is separate from
        /// SelectRelatorioPesquisaPreco further down, which takes only four arrays.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectPesquisaCheckInCheckOutGeral.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPesquisaCheckInCheckOutDia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioJustificativa, user before company.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioHistoricoChamadas(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, 
                                                                 int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes no IdUsuario at all, only the company, three arrays and the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioVisitas(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioFechamento.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectApontamentoUsuario(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Four-array filter, company before user, plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaEstoqueSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Four-array filter with company before user and no IdCargo. Many of the reports that
        /// follow share this exact list.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectSharePontoCrosMPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectSinteticoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectSinteticoCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoAcoes(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoOcorrencia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Returns List&lt;DataSet&gt; rather than one DataSet, so a single response carries
        /// several independent result sets that the caller must iterate.
        /// </summary>
        [OperationContract]
        Retorno<List<DataSet>> SelectRelatorioAnaliticoExecucaoMultipla(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCoachingSinteticoUsuarioSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The shape matches SelectRelatorioPesquisaEstoqueSelsara.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaPrecoModaSelsara(int IdEmpresa,
                                                              int IdUsuario,
                                                              int[] IdDiretoria,
                                                              int[] IdRegional,
                                                              int[] IdFilial,
                                                              int[] IdPromotor,
                                                              int[] IdCargo,
                                                              DateTime DataInicio,
                                                              DateTime DataTermino);

        /// <summary>
        /// Uses IdUsuarios in the slot where SelectRelatorioPesquisaEstoqueSelsara has IdPromotor,
        /// and keeps IdCargo after it.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAvaliacaoTransporte(int IdEmpresa,
                                                   int IdUsuario,
                                                   int[] IdDiretoria,
                                                   int[] IdRegional,
                                                   int[] IdFilial,
                                                   int[] IdUsuarios,
                                                   int[] IdCargo,
                                                   DateTime DataInicio,
                                                   DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Same parameters as SelectRelatorioPesquisaPreco.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioPesquisaPrecoExportar(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioConsolidadoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioConsolidadoEfetividade.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioConsolidadoEfetividadeCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Four adjacent bool flags follow the ids in the order Promotor, Vendedor, Gerente,
        /// Diretor. A swapped pair compiles silently, so callers must keep that order.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectDashBoardSydezoApp(int IdUsuario, int IdEmpresa, bool Promotor, bool Vendedor, bool Gerente, bool Diretor);

        /// <summary>
        /// User first, company second, no other filters.
        /// </summary>
        [OperationContract]
        Retorno<List<DashSydezoUsuarioDTO>> SelectUsuarioDashBoardSydezoApp(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Same two inputs as SelectUsuarioDashBoardSydezoApp.
        /// </summary>
        [OperationContract]
        Retorno<List<TotalPremiacaoSydezoDTO>> SelectTotalPremiacaoSydezo(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The eight arrays plus IdCargo, then IdRede, IdBandeira and IdCliente. Here IdRede comes
        /// before IdBandeira, unlike SelectAvaliacaoPesquisaAnalitico.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAgendaGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,
                                                                 int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same as SelectAgendaGeral without IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAgendaGeralConsolidado(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                                 int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Returns typed rows for the same parameters that ExtrairAderenciaPesquisasReal takes.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> SelectAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Returns a DataSet for the same inputs as SelectAderenciaPesquisasReal. The name has no
        /// Select prefix.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> ExtrairAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial,DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Filters only by the IdFilial and IdPromotor arrays.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectApontamentosPontoEletronico(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Fetches one CheckFuncionalidadeClienteDTO by its id.
        /// </summary>
        [OperationContract]
        Retorno<CheckFuncionalidadeClienteDTO> SelectCheckFuncionalidadePorId(int IdEmpresa, int IdUsuario, int IdCheckFuncionalidade);

        /// <summary>
        /// Mixes a scalar IdTipoCargo and a free-text CampoBusca with five id arrays before the
        /// dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioLead(int IdEmpresa,
                                                                         int IdUsuario,
                                                                         int IdTipoCargo,
                                                                         string CampoBusca,
                                                                         int[] IdTipoFaseLead,
                                                                        int[] IdTipoOrigemLead,
                                                                        int[] IdResponsavel,
                                                                        int[] IdTipoOpcaoLead,
                                                                        int[] IdTipoProdutoLead,
                                                                         DateTime DataInicio,
                                                                         DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPrecoAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                 DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRupturaAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectSharePontoCrosMPDV.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectEstoqueAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdCliente sits where the four-array reports put IdDiretoria, and there is no
        /// IdDiretoria. User comes before company.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, 
                                                                     int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdUsuario is an array here rather than a single id, and no company id is passed.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> SelectUsuarioClienteAgendaJustificativaCliente(int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Month and year are separate ints rather than a DateTime, and the contract does not bound
        /// them, so a value such as Mes = 13 still reaches the service.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectLicencaPorEmpresaDTO>> SelectLicencaPorEmpresa(int IdEmpresa, int Mes, int Ano);

        /// <summary>
        /// Same parameters as SelectUsuarioClienteAgendaJustificativa.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAprovarJustificativaDTO>> SelectAprovarClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional,
                                                                                                            int[] IdFilial, int[] IdPromotor,
                                                                                                            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes locations as string[] IdLocais in the slot where the client variant has int[]
        /// IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioCronogramaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, int[] IdFilial, 
                                                                    int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes an array of user ids and a date window, with no company id.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> SelectUsuarioCronogramaAgendaJustificativaTarefa(int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Same parameters as SelectUsuarioCronogramaJustificativa.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> SelectAprovarCronogramaAgendaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, 
                                                                                                int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus IdCargo, the same shape as SelectRelatorioPesquisaAnalitico.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, 
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter without IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoAlbumFotos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract] 
        Retorno<DataSet> SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo, 
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFarraialCheckOuts(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioEstoqueWaferCampanhaNatal2024(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// NumeroSolicitacao is a single int after the dates. This and the next three operations
        /// share this parameter list and differ only in result type.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioSolicitacaoMaterialDTO>> SelectRelatorioSolicitacaoMaterial(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao);

        /// <summary>
        /// Same parameters as SelectRelatorioSolicitacaoMaterial, but it returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioSolicitacaoMaterialExcel(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao);

        /// <summary>
        /// Same parameters again, returning item-level DTOs.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> SelectRelatorioSolicitacaoMaterialItemWEB(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios,
                                    DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao);

        /// <summary>
        /// Same parameters again, returning item rows as a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioSolicitacaoMaterialItem(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios,
                                                                DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao);

        /// <summary>
        /// Takes no user id. It filters by the IdFilial, IdPromotor and IdCliente arrays.
        /// </summary>
        [OperationContract]
        Retorno<List<EspelhoPontoDTO>> SelectEspelhoPonto(int IdEmpresa, int[] IdFilial, int[] IdPromotor,int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectEspelhoPonto, but it returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectEspelhoPontoExcel(int IdEmpresa, int[] IdFilial, int[] IdPromotor,int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Company before user, then dates, with no arrays. This is the reverse id order of
        /// SelectPontoEletronicoPDF.
        /// </summary>
        [OperationContract]
        Retorno<List<EspelhoPontoDTO>> SelectEspelhoPontoPDF(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdCargo is the first array. IdSuperior takes the slot other reports give IdDiretor, and
        /// there is no IdDiretoria.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPDVIdealClienteNota(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial,
           int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectPDVIdealClienteNota.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPDVIdealClienteNotaConsolidado(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial,
           int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Filters only by an IdUsuarios array within the company and dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectHumorUsuario(int IdEmpresa,  int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes IdBandeira, IdCliente and IdCargo arrays, with no IdRede.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAcessosSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdBandeira, int[] IdCliente, int[] IdCargo,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Adds IdRede before IdBandeira compared with SelectAcessosSydezo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAcessosPositivacaoSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo,
       DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdBandeira is a single int here, not an array. It reuses the four role flags of
        /// SelectDashBoardSydezoApp and takes no dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectResultadoSydezo(int IdEmpresa, int IdBandeira, bool Promotor, bool Vendedor, bool Gerente, bool Diretor, int[] IdCliente, int[] IdUsuarios);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        Retorno<List<BandeiraDTO>> SelectBandeirasCampanhas(int IdEmpresa);

        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoContagemCestos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdUsuario is an array, and the period is a single DataReferencia. It pairs with the
        /// detail call below, which takes one user.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPonto(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia);

        /// <summary>
        /// Takes a single IdUsuario before IdEmpresa, with the same DataReferencia.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia);

        /// <summary>
        /// Same parameters as SelectRelatorioEspelhoEdicaoPonto.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPontoEletronico(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia);

        /// <summary>
        /// Same parameters as SelectRelatorioEspelhoEdicaoPontoDetalhe.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia);

        // RELATORIO DE ACOES FACILITIES CLIENTE PERIODO
        [OperationContract]
        Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefas(int IdEmpresa, int IdBandeira, DateTime DataInicio);

        /// <summary>
        /// Takes only DataInicio, with no end date. Its three inputs match
        /// SelectRespostaFacilitiesCronogramaTarefas.
        /// </summary>
        [OperationContract]
        Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(int IdEmpresa, int IdBandeira, DateTime DataInicio);

        /// <summary>
        /// Same three inputs as SelectRespostaFacilitiesCronogramaTarefas.
        /// </summary>
        [OperationContract]
        Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasGerais(int IdEmpresa, int IdBandeira, DateTime DataInicio);

        /// <summary>
        /// Takes only IdAvaliacao, with no company or user, and returns one
        /// RetornoSelsaraPromotorPDF.
        /// </summary>
        [OperationContract]
        Retorno<RetornoSelsaraPromotorPDF> SelectRetornoCoachingPDF(int IdAvaliacao);

        /// <summary>
        /// Four-array filter followed by IdUsuarios, IdCargo and IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioCronogramaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo,
                                        int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same as SelectRelatorioCronogramaAnalitico without IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioEPIAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdPromotor, int[] IdUsuarios,
                                        int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioEPIAnalitico, returning typed rows instead of a
        /// DataSet.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioEpiPdfDTO>> SelectRelatorioEpiPdf(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                                                int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente,    
                                                                DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioCronogramaAnalitico, returning BookFotosGenericoDTO
        /// rows.
        /// </summary>
        [OperationContract]
        Retorno<List<BookFotosGenericoDTO>> SelectBookImagensCronograma(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo,
                                        int[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        // CURSOS

        [OperationContract]
        Retorno<DataSet> SelectRelatorioProgressoCurso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios,  DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioProgressoCurso, returning typed rows.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioProgressoCursoPDFDTO>> SelectRelatorioProgressoCursoPDF(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdDiretoria, IdRegional and IdFilial, then IdCargo, IdUsuarios, IdBandeira, IdRede and
        /// IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoAtendimentoNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                   int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente,
                                                                   DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoAtendimentoNortalor, returning
        /// List&lt;DataSet&gt;, so several result sets arrive together.
        /// </summary>
        [OperationContract]
        Retorno<List<DataSet>> SelectRelatorioAnaliticoPesquisaNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                       int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente,
                                                                       DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Inserts a scalar IdFormulario after IdUsuario. The rest matches
        /// SelectRelatorioAnaliticoAtendimentoNortalor.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnalitivoPorFormularioNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                      int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente,
                                                                      DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same layout as SelectRelatorioAnalitivoPorFormularioNortalor, with IdTipoIndicador in
        /// place of IdFormulario.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnalitivoPorIndicadorGarsator(int IdEmpresa, int IdUsuario, int IdTipoIndicador, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                      int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente,
                                                                      DateTime DataInicio, DateTime DataTermino);


        // Facilities
        [OperationContract]
        Retorno<DataSet> SelectRelatorioCronogramaSintetico(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente,
                                     DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas);

        /// <summary>
        /// Same parameters as SelectRelatorioCronogramaSintetico, with the IdEmpresas array last,
        /// after the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioCronogramaSinteticoExtracao(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente,
                                     DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas);

        /// <summary>
        /// Same as SelectRelatorioCronogramaSintetico without the trailing IdEmpresas.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioCronogramaExterno(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente,
                                     DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes a scalar IdPromotor and no user id.
        /// </summary>
        [OperationContract]
         Retorno<List<RetornoAvaliacaoDTO>> SelectRetornoAvaliacao(int IdEmpresa, int IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Company, user and dates only.
        /// </summary>
        [OperationContract]
        Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavel(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// After the hierarchy arrays come IdRede, IdBandeira, IdCliente, IdCargo and IdUsuarios.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoHunter(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                        int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The IdUsuario array comes second, and IdRegional and IdFilial trail after the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoFendaren(int IdEmpresa, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdRegional, int[] IdFilial);

        /// <summary>
        /// Filters by IdRede, IdBandeira, IdCliente and IdUsuarios.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioMetragem(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira,
                                        int[] IdCliente, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioMetragem.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioMetragemSelrozo(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira,
                                        int[] IdCliente, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Adds IdPredio, IdAmbiente and IdFormulario arrays, with IdEmpresas last after the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFacilitieCronograma(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira,
                                        int[] IdCliente, int[] IdUsuarios, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario,
                                        DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas);

        /// <summary>
        /// The IdFormulario array trails after the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoISPorFormulario(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, 
                                        DateTime DataInicio, DateTime DataTermino, int[] IdFormulario);



        // CURSOS POR CARGOS

        [OperationContract]
        Retorno<DataSet> SelectRelatorioCurso(int IdEmpresa, int[] IdUsuarios, int[] IdCargo);

        // RELATORIO FACILITIEES REALIZADO POR SUPERIOR
        [OperationContract]
        Retorno<DataSet> SelectFacilitiesRealizadoSuperior(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor,
                                        DateTime DataInicio, DateTime DataTermino);


        // Email de recusa ou aprovação
        [OperationContract]
        Retorno<DataSet> SelectFormularioEditavelLogEmail(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor,
                                        DateTime DataInicio, DateTime DataTermino);

        // Faciliities
        [OperationContract]
        Retorno<CronogramaFacilitiesContadoresDTO> SelectContadoresTarefasFacilities(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, 
                                                        DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,  
                                                        int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdFacilitiesCronograma, int[] IdEmpresas);



        /// <summary>
        /// Same filters as SelectContadoresTarefasFacilities without IdFacilitiesCronograma, plus a
        /// scalar Status between IdUsuario and IdPredio.
        /// </summary>
        [OperationContract]
        Retorno<List<RespostaFacilitiesCronogramaTarefaListagem>> SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status,
                                                                int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas);


        /// <summary>
        /// Lower-camel idRespostaTarefa comes first, then IdEmpresa.
        /// </summary>
        [OperationContract]
        Retorno<List<RelatorioCronogramaImagemDTO>> SelectFotosRespostaCronograma(int idRespostaTarefa, int IdEmpresa);

        // CHECK LIST
        [OperationContract]
        Retorno<CheckListContadoresDTO> SelectCheckListContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                        DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario);

        /// <summary>
        /// Same as SelectCheckListContadores plus Status. The scalar IdUsuarioLogado and the
        /// IdUsuario array are separate parameters.
        /// </summary>
        [OperationContract]
        Retorno<List<CheckListListagemDTO>> SelectCheckListListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status);

        /// <summary>
        /// Photos for a single lower-camel idAvaliacao.
        /// </summary>
        [OperationContract]
        Retorno<List<CheckListImagemDTO>> SelectFotosCheckList(int idAvaliacao);


        /// <summary>
        /// Three hierarchy arrays followed by IdUsuarios and IdCargo. Several checklist reports
        /// below reuse this list.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckList(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The dates come before the IdUsuario array, and there is no single user id.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoAgendaCliente(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoAgendaCliente.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoAgendaTarefas(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario);

        /// <summary>
        /// Company, IdUsuarioLogado and dates, with no arrays.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoPesquisaSatisfacao(int IdEmpresa, int IdUsuarioLogado, DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Eight-array filter plus IdCargo, IdBandeira and IdRede, with no IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoEstoqueLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight-array filter plus IdCargo.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoPontoExtraLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdCargo trails after the dates.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCaixaMovimentada(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo);

        /// <summary>
        /// Takes no company id. The IdUsuario array comes first, followed by IdCargo and IdFilial.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticosProcessos(int[] IdUsuario, int[] IdCargo, int[] IdFilial, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same as SelectCheckListContadores without IdUsuarioLogado.
        /// </summary>
        [OperationContract]
        Retorno<ContadoresRespostaAvaliacaoCheckListDTO> SelectContadoresRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial,
                                                                        DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario);

        /// <summary>
        /// Same as SelectContadoresRespostaAvaliacaoCheckList plus a trailing Status.
        /// </summary>
        [OperationContract]
        Retorno<List<RespostaAvaliacaoCheckListDTO>> SelectRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListMivato(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListIxranoMelsarix(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);



        /// <summary>
        /// There is no IdEmpresas here, while the later IxranoMelsarix metrics do have it.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, 
                                                            DateTime DataTermino, int[] IdCargo, int[] IdUsuario,  int[] IdPredio, int[] IdAmbiente,
                                                            int[] IdFormulario);

        /// <summary>
        /// Same parameters as SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectTAGTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                    DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
                                                                    int[] IdPredio, int[] IdAmbiente, int[] IdFormulario);



        /// <summary>
        /// Same parameters as SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
                                                                int[] IdPredio, int[] IdAmbiente, int[] IdFormulario);

        /// <summary>
        /// Same filters as SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix plus a trailing
        /// IdEmpresas array.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
                                                                int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas);

        /// <summary>
        /// Same parameters as SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
                                                                int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas);

        /// <summary>
        /// Same parameters as SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
                                                                int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoHunter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAderenciaSolicitacaoExternaResposta(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial,  int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListRenrofen(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListZalraLor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListAponto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectRelatorioAnaliticoCheckList.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAnaliticoCheckListCylalio(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdUsuarios, int[] IdCargo,
                                        DateTime DataInicio, DateTime DataTermino);

        // PROCESSO
        [OperationContract]
        Retorno<ProcessoContadoresDTO> SelectProcessoContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                        DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario);

        /// <summary>
        /// Same as SelectProcessoContadores plus a trailing Status.
        /// </summary>
        [OperationContract]
        Retorno<List<ProcessoListagemDTO>> SelectProcessoListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status);

        /// <summary>
        /// Photos for a single lower-camel idAvaliacao.
        /// </summary>
        [OperationContract]
        Retorno<List<ProcessoImagemDTO>> SelectFotosProcesso(int idAvaliacao);

        /// <summary>
        /// Photos for a single idAvaliacaoImovel.
        /// </summary>
        [OperationContract]
        Retorno<List<AvaliacaoImovelImagemDTO>> SelectFotosAvaliacaoImovel(int idAvaliacaoImovel);

        // AVALIACAOIMOVEL
        [OperationContract]
        Retorno<AvaliacaoImovelContadoresDTO> SelectAvaliacaoImovelContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                        DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario);

        /// <summary>
        /// Same as SelectAvaliacaoImovelContadores plus a trailing Status.
        /// </summary>
        [OperationContract]
        Retorno<List<AvaliacaoImovelListagemDTO>> SelectAvaliacaoImovelListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial,
                                                                DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status);


        // RELATORIO DE FACILITIES
        [OperationContract]
        Retorno<DataSet> SelectRelatorioAgendaAdvisor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
                                        int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional,
                                        int[] IdGerenteFilial, int[] IdSupervisor,
                                        int[] IdPromotor,
                                        DateTime DataInicio, DateTime DataTermino);

        // NOTIFICACAO FACILITIES

        [OperationContract]
        Retorno<int> SelectRespostaFacilitiesCronogramaTarefaNotificacao(int IdEmpresa);
    }
}
