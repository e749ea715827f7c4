/*
 * Declares the WCF REST contract through which a client reads data over HTTP GET. Each operation
 * carries a WebGet UriTemplate that maps a path and query string onto its parameters. WCF matches
 * template variables to parameters by name without regard to case and converts each value with its
 * QueryStringConverter; an absent query value leaves the parameter at its default (0, false or
 * null). Every operation except SendEmailTeste returns a Stream, which WCF sends as the raw
 * response body, so ResponseFormat.Json serializes nothing and the implementation writes the JSON
 * text and content type. The contract holds no state and fixes no order between calls.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.App.Resposta
{
    /// <summary>
    /// No Name or Namespace is given, so the contract takes the interface name and each operation
    /// takes its method name. WCF rejects two operations with the same name, so every method here
    /// needs a distinct name even when the URL path differs from it.
    /// </summary>
    [ServiceContract]
    public interface IServiceAppResposta
    {
        /// <summary>
        /// This operation returns no Stream. Its void return leaves the response body empty, so a
        /// caller learns the outcome only from the HTTP status. habilitaBotao must convert to a
        /// Boolean or the request fails before the method runs. emailPara arrives as raw text with
        /// no format check at the contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SendEmailTeste?IdEmpresa={IdEmpresa}&emailPara={emailPara}&habilitaBotao={habilitaBotao}", ResponseFormat = WebMessageFormat.Json)]
        void SendEmailTeste(int IdEmpresa, string emailPara, bool habilitaBotao);

        /// <summary>
        /// The template names IdUsuario but the parameter is idUsuario, and binding still works
        /// because names are compared case-insensitively. A request with no IdUsuario reaches the
        /// method with idUsuario = 0, not an error.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFormulario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormulario(int idUsuario);

        /// <summary>
        /// Has the same single-key shape as SelectFormulario. The returned Stream goes to the
        /// client byte for byte, so the JSON layout is whatever the implementation writes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionario(int idUsuario);

        /// <summary>
        /// A value such as IdUsuario=12x can't convert to int, so WCF fails the request before
        /// SelectQuestionarioCriterio is invoked.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionarioCriterio?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionarioCriterio(int idUsuario);

        /// <summary>
        /// The user id is the only input. Any narrowing to a form or questionnaire is left to the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionarioItem?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionarioItem(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFormularioItem?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormularioItem(int idUsuario);

        /// <summary>
        /// Keyed by the user id alone, like the other Formulario reads above it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFormularioFluxo?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormularioFluxo(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFormularioPaiFilho?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormularioPaiFilho(int idUsuario);

        /// <summary>
        /// The company id is the only input. The contract passes no user id, so it gives the
        /// implementation nothing to filter by user here.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectDiretoria?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDiretoria(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectRegional?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRegional(int idEmpresa);

        /// <summary>
        /// Unlike SelectFilialSubordinados below, this one receives no user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFilial?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFilial(int idEmpresa);

        /// <summary>
        /// The two variables may appear in the URL in any order, since binding is by name. For
        /// example, ?IdUsuario=7&amp;IdEmpresa=2 binds idEmpresa = 2 and idUsuario = 7.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFilialSubordinados?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFilialSubordinados(int idEmpresa, int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCanal?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCanal(int idEmpresa);

        /// <summary>
        /// Data is bound as a string, so WCF does no date parsing. Any text reaches the method
        /// unchanged, and an omitted Data arrives as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCliente?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCliente(int idUsuario, string Data);
        
        /// <summary>
        /// Takes only the user id, while SelectCliente above also takes Data.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteUsuarioLogado?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteUsuarioLogado(int idUsuario);

        /// <summary>
        /// Repeats SelectCliente's key pair of IdUsuario plus a free-text Data.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteFormulario?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteFormulario(int idUsuario, string Data);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioDiretoria?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioDiretoria(int idUsuario);

        /// <summary>
        /// Data is a string here too, unlike the Performance and Meta operations further down,
        /// which bind System.DateTime and so reject values that fail date conversion.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCEPValorMetro?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCEPValorMetro(int idUsuario, string Data);

        /// <summary>
        /// The parameter is spelled IdUsuario, exactly as in the template; both spellings bind
        /// under case-insensitive matching.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRetornaDataUltimasPesquisas?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRetornaDataUltimasPesquisas(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioRegional?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioRegional(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioFilial?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioFilial(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioCanal?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioCanal(int idUsuario);

        /// <summary>
        /// Same user-plus-Data pair as SelectCliente, with the same lack of date parsing at the
        /// contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioCliente?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioCliente(int idUsuario, string Data);

        /// <summary>
        /// Parameter order is company then user, matching the order in the template. Binding would
        /// still work if the URL swapped them.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProduto?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProduto(int idEmpresa, int IdUsuario);

        /// <summary>
        /// A company-scoped lookup with no user id, as are the next two.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCategoriaSubCategoria?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCategoriaSubCategoria(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSubCategoriaMarca?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSubCategoriaMarca(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDivulgacaoProduto?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDivulgacaoProduto(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDivulgacaoProdutoTipoDivulgacao?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDivulgacaoProdutoTipoDivulgacao(int idEmpresa);

        /// <summary>
        /// Same key pair as SelectProduto, in the same company-then-user order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProdutoPreco?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProdutoPreco(int idEmpresa, int idUsuario);

        /// <summary>
        /// Both template and signature list the user before the company, the reverse of
        /// SelectProdutoPreco. Callers of the C# interface must mind position, while URL callers
        /// need not.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProdutoImposto?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProdutoImposto(int idUsuario, int idEmpresa);        

        [OperationContract]
        [WebGet(UriTemplate = "SelectPosicaoDivulgacaoProduto?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPosicaoDivulgacaoProduto(int idEmpresa);

        /// <summary>
        /// Binds idUsuario and IdEmpresa even though they are cased differently. For example,
        /// ?IdUsuario=4&amp;IdEmpresa=1 gives 4 and 1.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAreaFuncionalidade?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAreaFuncionalidade(int idUsuario,int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSubFuncionalidade?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSubFuncionalidade(int idUsuario);

        /// <summary>
        /// Keyed by the user id alone, with no date or company parameter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMeta?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMeta(int idUsuario);

        /// <summary>
        /// The company id is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRegra?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRegra(int IdEmpresa);

        /// <summary>
        /// Binds company and user ids, both cased exactly as in the template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoAvaliacao?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoAvaliacao(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// ProximoRegistro is an int passed through unchanged. The contract sets no range, so 0
        /// (also the value when the key is omitted) or a negative number reaches the implementation
        /// as is.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMinhaLinhaTempo?IdUsuario={IdUsuario}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMinhaLinhaTempo(int IdUsuario, int ProximoRegistro);

        /// <summary>
        /// Has the same ProximoRegistro handling as SelectMinhaLinhaTempo, and any paging rule
        /// lives in the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLinhaTempoSubordinados?IdUsuario={IdUsuario}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLinhaTempoSubordinados(int IdUsuario, int ProximoRegistro);

        /// <summary>
        /// Third operation with the IdUsuario and ProximoRegistro pair. No maximum is enforced at
        /// binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMinhasContribuicoes?IdUsuario={IdUsuario}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMinhasContribuicoes(int IdUsuario, int ProximoRegistro);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDuvidasFrequentes?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDuvidasFrequentes(int IdUsuario);

        /// <summary>
        /// Lists by user, while the next two take a single IdChamado with no user or company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectChamados?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectChamados(int IdUsuario);

        /// <summary>
        /// Only IdChamado binds, so access rules tied to a user aren't expressed in this contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectChamadoHistorico?IdChamado={IdChamado}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectChamadoHistorico(int IdChamado);

        /// <summary>
        /// Keyed like SelectChamadoHistorico. The Stream body may hold whatever the implementation
        /// writes for the attachment data.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectChamadoAnexo?IdChamado={IdChamado}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectChamadoAnexo(int IdChamado);

        /// <summary>
        /// Data is again an unparsed string, and an omitted Data gives null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAgenda?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAgenda(int IdUsuario, string Data);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDiasAgendaUsuario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDiasAgendaUsuario(int IdUsuario);

        /// <summary>
        /// Takes three ints and a free-text Busca. An omitted Busca arrives as null, while an
        /// omitted IdFormulario arrives as 0, so the implementation can't tell "absent" from 0 for
        /// the ints.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectBuscaAtendimentoApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdFormulario={IdFormulario}&Busca={Busca}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectBuscaAtendimentoApp(int IdEmpresa, int IdUsuario, int IdFormulario, string Busca);

        /// <summary>
        /// Same three inputs as SelectPainelEquipeDetalhe, with Data as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPainelEquipeApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPainelEquipeApp(int IdEmpresa, int IdUsuario, string Data);

        /// <summary>
        /// This is the widest panel query, with seven variables. RegistroInicio and RegistroFim are
        /// independent ints, and nothing here checks that RegistroInicio ≤ RegistroFim. FlagCheckin
        /// is an int rather than a bool, so any integer binds.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPainelEquipePrincipalAppDemanda?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Data={Data}&RegistroInicio={RegistroInicio}&RegistroFim={RegistroFim}&IdFilial={IdFilial}&FlagCheckin={FlagCheckin}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPainelEquipePrincipalAppDemanda(int IdEmpresa, int IdUsuario, string Data, int RegistroInicio, int RegistroFim, int IdFilial, int FlagCheckin);

        /// <summary>
        /// Swaps the range and FlagCheckin of the previous operation for a free-text CampoBusca,
        /// and keeps IdFilial as an int.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPainelEquipePrincipalAppDemandaBusca?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Data={Data}&CampoBusca={CampoBusca}&IdFilial={IdFilial}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPainelEquipePrincipalAppDemandaBusca(int IdEmpresa, int IdUsuario, string Data, string CampoBusca, int IdFilial);        

        [OperationContract]
        [WebGet(UriTemplate = "SelectPainelEquipeDetalhe?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPainelEquipeDetalhe(int IdEmpresa, int IdUsuario, string Data);

        /// <summary>
        /// IdTipoRanking is a plain int whose accepted values are decided by the implementation.
        /// For example, ?IdEmpresa=1&amp;IdUsuario=5&amp;IdTipoRanking=2 binds 1, 5 and 2.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRanking?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdTipoRanking={IdTipoRanking}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPerfilRanking?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerfilRanking(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdTipoDetalheRanking is handled like IdTipoRanking: bound as an int with no range check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectDetalheRanking?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdTipoDetalheRanking={IdTipoDetalheRanking}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDetalheRanking(int IdEmpresa, int IdUsuario, int IdTipoDetalheRanking);

        [OperationContract]
        [WebGet(UriTemplate = "SelectNivelGame?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectNivelGame(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// This begins the Lead group, most of which take IdLead or IdEmpresa together with
        /// IdUsuario.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLead(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Keyed by the lead id plus the user id, with no company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLeadArquivo?IdLead={IdLead}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLeadArquivo(int IdLead, int IdUsuario);      

        [OperationContract]
        [WebGet(UriTemplate = "SelectLeadProdutoInteresse?IdLead={IdLead}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLeadProdutoInteresse(int IdLead, int IdUsuario);

        /// <summary>
        /// IdProdutoLead is an int here but a string in SelectLeadPorProdutoLead below, so the same
        /// key name converts differently between the two.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProdutoLeadArquivo?IdProdutoLead={IdProdutoLead}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProdutoLeadArquivo(int IdProdutoLead, int IdUsuario);

        /// <summary>
        /// Keyed by IdLead and IdUsuario, like SelectLeadArquivo.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoLead?IdLead={IdLead}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoLead(int IdLead, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoLeadAgenda?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoLeadAgenda(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Busca is free text and is null when omitted.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProdutoLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Busca={Busca}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProdutoLead(int IdEmpresa, int IdUsuario, string Busca);

        /// <summary>
        /// IdProdutoLead is bound as a string. WCF therefore does no numeric conversion, any text
        /// is accepted, and an omitted value is null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLeadPorProdutoLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdProdutoLead={IdProdutoLead}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLeadPorProdutoLead(int IdEmpresa, int IdUsuario, string IdProdutoLead);

        /// <summary>
        /// The next three operations share this company-plus-user shape.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoAtividadeLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoAtividadeLead(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoFaseLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoFaseLead(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoOrigemLead?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoOrigemLead(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Keyed by the user id alone, as is the Formulario variant below it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLocalFacilities?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLocalFacilities(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectLocalFacilitiesFormulario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLocalFacilitiesFormulario(int IdUsuario);

        /// <summary>
        /// Three ints, with the evaluation id listed first in both template and signature.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAvaliacaoRetornoGeral?IdAvaliacao={IdAvaliacao}&IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAvaliacaoRetornoGeral(int IdAvaliacao, int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTabsAvaliacao?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTabsAvaliacao(int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPesquisaOnlineApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPesquisaOnlineApp(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectAlerta?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAlerta(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSegmento?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSegmento(int IdEmpresa);

        /// <summary>
        /// Keyed by the user rather than the company, unlike SelectSegmento just above.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEstado?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEstado(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectAplicativoEmbarcado?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAplicativoEmbarcado(int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDeslocamentoApp?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDeslocamentoApp(int IdUsuario);

        /// <summary>
        /// Uses the same user-plus-string-Data pair as SelectCliente.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectValor?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectValor(int IdUsuario, string Data);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMidia?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMidia(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Has the same key pair as SelectMidia.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMidiaApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMidiaApp(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTabsMidia?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTabsMidia(int IdUsuario);

        /// <summary>
        /// The user comes first and the company second, the reverse of SelectMidia's order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoTabMidia?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoTabMidia(int IdUsuario, int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectNoticia?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectNoticia(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectQuizInterativoApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuizInterativoApp(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// The user id is the only input, as in SelectRankApp below.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPontuacaoUsuario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPontuacaoUsuario(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectRankApp?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRankApp(int IdUsuario);

        /// <summary>
        /// Here the template's IdUsuario binds to the lower-cased idUsuario.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMetodo?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetodo(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMetodoEstrutura?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetodoEstrutura(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPedido?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPedido(int idUsuario);

        /// <summary>
        /// IdCliente is a third int key. A missing IdCliente binds as 0 rather than failing.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectSugestaoPedido?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdCliente={IdCliente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSugestaoPedido(int IdEmpresa, int IdUsuario, int IdCliente);

        [OperationContract]
        [WebGet(UriTemplate = "SelectExtratoFinanceiro?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectExtratoFinanceiro(int IdUsuario);

        /// <summary>
        /// Takes only the company id, as do SelectDesconto and SelectCondicaoPagamento below.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectStatusPedido?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectStatusPedido(int IdEmpresa);

        /// <summary>
        /// Takes the user first and the company second, like SelectProdutoImposto.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectImposto?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectImposto(int IdUsuario,int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectDesconto?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDesconto(int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTabsPedido?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTabsPedido(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCondicaoPagamento?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCondicaoPagamento(int IdEmpresa);

        /// <summary>
        /// Uses the company-then-user key pair.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProdutoPrecoCliente?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProdutoPrecoCliente(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectVersaoAplicativo?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectVersaoAplicativo(int idEmpresa);

        /// <summary>
        /// The URL path is SelectCoachingMensal while the method is SelectSelectCoachingMensal.
        /// Clients reach it through the template path; the method name serves only as the operation
        /// name.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCoachingMensal?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSelectCoachingMensal(int idUsuario);

        /// <summary>
        /// The next three operations take only the user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteRealizadoSemana?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteRealizadoSemana(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFormularioRealizadoDia?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormularioRealizadoDia(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionarioRealizadoDia?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionarioRealizadoDia(int idUsuario);

        /// <summary>
        /// Takes the user first, then the company.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRotasUsuario?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRotasUsuario(int idUsuario, int idEmpresa);

        /// <summary>
        /// Documento is a long. Any leading zeros in the query value are lost on conversion, so a
        /// document number beginning with 0 reaches the method without them. Non-digits fail
        /// binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectConsultaReceita?IdUsuario={IdUsuario}&Documento={Documento}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectConsultaReceita(int IdUsuario, long Documento);

        /// <summary>
        /// Latitude and Longitude convert to double and Distancia to int, so a non-numeric value in
        /// any of them fails the request before the method runs. Busca and Bairro are free text and
        /// are null when omitted.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteBDLanrirel?IdEmpresa={IdEmpresa}&Latitude={Latitude}&Longitude={Longitude}&Busca={Busca}&Distancia={Distancia}&Bairro={Bairro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteBDLanrirel(int IdEmpresa, double Latitude, double Longitude, string Busca,int Distancia,string Bairro);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEstoque?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEstoque(int idEmpresa);

        /// <summary>
        /// Uses the company-then-user order, matching the template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoLogistica?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoLogistica(int idEmpresa, int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionarioHierarquia?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionarioHierarquia(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFormularioCategoria?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFormularioCategoria(int idUsuario);

        /// <summary>
        /// The client id is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteAppEdicao?IdCliente={IdCliente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteAppEdicao(int IdCliente);

        /// <summary>
        /// Unlike SelectClienteBDLanrirel, Latitude and Longitude here are strings. WCF does no
        /// numeric parsing or culture check, and both parsing and a missing value (null) are left
        /// to the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCadastroCliente?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&CampoBusca={CampoBusca}&Latitude={Latitude}&Longitude={Longitude}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCadastroCliente(int IdEmpresa, int IdUsuario, string CampoBusca, string Latitude, string Longitude);

        /// <summary>
        /// Has the same string Latitude and Longitude as SelectCadastroCliente, but no IdUsuario,
        /// so the user identity isn't passed to this search.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCadastroClienteGeral?IdEmpresa={IdEmpresa}&CampoBusca={CampoBusca}&Latitude={Latitude}&Longitude={Longitude}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCadastroClienteGeral(int IdEmpresa, string CampoBusca, string Latitude, string Longitude);

        /// <summary>
        /// Takes only the company id, as does the next operation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTipologia?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipologia(int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoAgendaJustificativa?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoAgendaJustificativa(int IdEmpresa);

        /// <summary>
        /// IdProcesso is a third int. An omitted IdProcesso arrives as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAtividade?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdProcesso={IdProcesso}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAtividade(int IdEmpresa, int IdUsuario, int IdProcesso);

        /// <summary>
        /// Has the same key pair as SelectAtividade without IdProcesso.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAtividadeOffLine?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAtividadeOffLine(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectProcessoRetorno?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProcessoRetorno(int IdUsuario);
        
        /// <summary>
        /// Keyed by the process and activity ids only, with no user or company.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProcessoAtividadeRetorno?IdProcesso={IdProcesso}&IdAtividade={IdAtividade}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProcessoAtividadeRetorno(int IdProcesso, int IdAtividade);
        
        /// <summary>
        /// Takes the user first and the company second.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectProcessoAtividadeRetornoOffLine?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectProcessoAtividadeRetornoOffLine(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Declares no template variables at all. The method receives no input from the URL, and
        /// its result depends only on the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMelhorRotaAPI", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMelhorRotaAPI();

        /// <summary>
        /// Mes and Ano are strings, unlike the int Mes and Ano of SelectBonusVendas. Non-numeric
        /// text such as Mes=abc binds without error and reaches the method.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectApontamentoSubordinados?IdUsuario={IdUsuario}&Mes={Mes}&Ano={Ano}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectApontamentoSubordinados(int IdUsuario, string Mes, string Ano);

        /// <summary>
        /// Uses the same string Mes and Ano as SelectApontamentoSubordinados.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectApontamentoSubordinadosDetalhe?IdUsuario={IdUsuario}&Mes={Mes}&Ano={Ano}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectApontamentoSubordinadosDetalhe(int IdUsuario, string Mes, string Ano);

        /// <summary>
        /// Adds the int pair RegistroInicio and RegistroFim to the Mes and Ano strings. As in
        /// SelectPainelEquipePrincipalAppDemanda, their order isn't checked here.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectApontamentoSubordinadosDemanda?IdUsuario={IdUsuario}&Mes={Mes}&Ano={Ano}&RegistroInicio={RegistroInicio}&RegistroFim={RegistroFim}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectApontamentoSubordinadosDemanda(int IdUsuario, string Mes, string Ano, int RegistroInicio, int RegistroFim);        

        /// <summary>
        /// Uses the company-then-user order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectOcorrenciaPontoEletronico?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectOcorrenciaPontoEletronico(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoDeslocamentoAprovacao?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoDeslocamentoAprovacao(int IdEmpresa);

        /// <summary>
        /// Takes five ints, and the template order matches the signature. Any of them left out
        /// binds as 0, including IdTipoStatusHorasUsuario.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectControleHoraUsuarioAtividade?IdProcesso={IdProcesso}&IdAtividade={IdAtividade}&IdEmpresa={IdEmpresa}&IdTipoStatusHorasUsuario={IdTipoStatusHorasUsuario}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectControleHoraUsuarioAtividade(int IdProcesso, int IdAtividade, int IdEmpresa, int IdTipoStatusHorasUsuario, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectHumor?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHumor(int IdUsuario);

        /// <summary>
        /// Takes the user id, like SelectHumor.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectHumorHistorico?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHumorHistorico(int IdUsuario);

        /// <summary>
        /// ProximoRegistro is passed through as for the timeline operations, with no range check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectNotificacaoHistorico?IdUsuario={IdUsuario}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectNotificacaoHistorico(int IdUsuario, int ProximoRegistro);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTipoRotaJustificativa?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTipoRotaJustificativa(int IdEmpresa);

        /// <summary>
        /// Takes the user and client ids, with no company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioMetaIndicador?IdUsuario={IdUsuario}&IdCliente={IdCliente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioMetaIndicador(int IdUsuario, int IdCliente);

        /// <summary>
        /// DataReferencia is a System.DateTime, so WCF converts it before the call and fails the
        /// request on text that doesn't parse as a date. An omitted value gives DateTime.MinValue.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPerformanceUsuarioEmpresa?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&DataReferencia={DataReferencia}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerformanceUsuarioEmpresa(int IdEmpresa, int IdUsuario, System.DateTime DataReferencia);

        /// <summary>
        /// Uses the same DateTime conversion for DataReferencia as SelectPerformanceUsuarioEmpresa.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPerformanceHierarquiaEmpresa?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&DataReferencia={DataReferencia}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerformanceHierarquiaEmpresa(int IdEmpresa, int IdUsuario, System.DateTime DataReferencia);        

        /// <summary>
        /// The third Performance read, with the same three inputs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPerformanceUsuarioDetalhe?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&DataReferencia={DataReferencia}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerformanceUsuarioDetalhe(int IdEmpresa, int IdUsuario, System.DateTime DataReferencia);

        /// <summary>
        /// IdAvaliacao is the second int key, beside the user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioMetaIndicadorSintetico?IdUsuario={IdUsuario}&IdAvaliacao={IdAvaliacao}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioMetaIndicadorSintetico(int IdUsuario, int IdAvaliacao);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaIndicadorSinteticoUsuario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaIndicadorSinteticoUsuario(int IdUsuario);

        /// <summary>
        /// Takes the user first, then the company.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaIndicadorSinteticoHierarquiaUsuario?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaIndicadorSinteticoHierarquiaUsuario(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The user id is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCalculoMeta?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCalculoMeta(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCalculoMetaSintetico?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCalculoMetaSintetico(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPlanoAcao?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPlanoAcao(int IdUsuario);

        /// <summary>
        /// Uses the company-then-user order, as do SelectAluno and SelectCurso.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTurma?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTurma(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectAluno?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAluno(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// GUIDCheckFuncionalidade is bound as a string, so WCF doesn't check its format. Any text,
        /// or null when omitted, reaches the method along with the two ints.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectChamada?GUIDCheckFuncionalidade={GUIDCheckFuncionalidade}&IdUsuario={IdUsuario}&IdAgendaSports={IdAgendaSports}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectChamada(string GUIDCheckFuncionalidade, int IdUsuario, int IdAgendaSports);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCheckFuncionalidade?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCheckFuncionalidade(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Keyed by the user and student ids, with no company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPerformanceAlunoApp?IdUsuario={IdUsuario}&IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerformanceAlunoApp(int IdUsuario, int IdAluno);

        [OperationContract]
        [WebGet(UriTemplate = "SelectGraficoAvaliacaoAlunoApp?IdUsuario={IdUsuario}&IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectGraficoAvaliacaoAlunoApp(int IdUsuario, int IdAluno);

        /// <summary>
        /// Takes three ints, the last two being ids whose validity is checked only by the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectIndicadorPerformanceAjudaApp?IdUsuario={IdUsuario}&IdCategoriaTurma={IdCategoriaTurma}&IdIndicadorPerformance={IdIndicadorPerformance}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectIndicadorPerformanceAjudaApp(int IdUsuario, int IdCategoriaTurma, int IdIndicadorPerformance);

        /// <summary>
        /// Takes the user first, then the company.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMetodologiaApp?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetodologiaApp(int IdUsuario, int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPlanoAulaApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPlanoAulaApp(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCurso?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCurso(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdCurso is paired with the user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEtapaModuloCurso?IdCurso={IdCurso}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEtapaModuloCurso(int IdCurso, int IdUsuario);
        
        /// <summary>
        /// Keyed by IdEtapaModuloCurso and the user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEtapaModuloCursoGabarito?IdEtapaModuloCurso={IdEtapaModuloCurso}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEtapaModuloCursoGabarito(int IdEtapaModuloCurso, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoUltimosCoaching?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoUltimosCoaching(int IdUsuario);

        /// <summary>
        /// The URL path SelectHistoricoUltimoPdvIdeal differs from the method name
        /// SelectHistoricoCliente. Clients must call the template path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectHistoricoUltimoPdvIdeal?IdCliente={IdCliente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectHistoricoCliente(int IdCliente);

        /// <summary>
        /// Uses the company-then-user order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAvaliacao?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAvaliacao(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMaterial?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMaterial(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSolicitacaoMaterial?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSolicitacaoMaterial(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Keyed by IdSolicitacaoMaterial and the user, as is the status operation below it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectSolicitacaoMaterialItem?IdSolicitacaoMaterial={IdSolicitacaoMaterial}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSolicitacaoMaterialItem(int IdSolicitacaoMaterial, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectStatusSolicitacaoMaterial?IdSolicitacaoMaterial={IdSolicitacaoMaterial}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectStatusSolicitacaoMaterial(int IdSolicitacaoMaterial, int IdUsuario);

        /// <summary>
        /// DataReferencia binds as a System.DateTime. An omitted value gives DateTime.MinValue
        /// rather than null, since DateTime can't be null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaApuracao?IdUsuario={IdUsuario}&DataReferencia={DataReferencia}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaApuracao(int IdUsuario, System.DateTime DataReferencia);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaClientes?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaClientes(int IdUsuario);

        /// <summary>
        /// DataInicio and DataTermino are both DateTimes. The contract doesn't check that
        /// DataInicio comes before DataTermino.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioClienteAgendaEfetividade?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioClienteAgendaEfetividade(int IdEmpresa, int IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino);

        /// <summary>
        /// Has the same four inputs, with the same unchecked date range.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAprovarAgendaJustificativa?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAprovarAgendaJustificativa(int IdEmpresa, int IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino);

        /// <summary>
        /// Id is a string, so no numeric conversion happens and a missing Id arrives as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAvaliacaoPDVIdeal?Id={Id}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAvaliacaoPDVIdeal(string Id);

        /// <summary>
        /// Uses the company-then-user order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEstoqueEPI?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEstoqueEPI(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectRelogioPonto?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelogioPonto(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdCliente sits between the company and the user in both template and signature.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFacilitiesCronograma?IdEmpresa={IdEmpresa}&IdCliente={IdCliente}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFacilitiesCronograma(int IdEmpresa, int IdCliente, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFacilitiesCronogramaAgenda?IdEmpresa={IdEmpresa}&IdCliente={IdCliente}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFacilitiesCronogramaAgenda(int IdEmpresa, int IdCliente, int IdUsuario);

        /// <summary>
        /// Has the same company-plus-user key as the Formulario variant below, with no IdCliente.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFacilitiesCronogramaAgendaOffLine?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFacilitiesCronogramaAgendaOffLine(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFacilitiesCronogramaFormulario?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFacilitiesCronogramaFormulario(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectMaterialBandeira?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMaterialBandeira(int idEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSolicitacaoMaterialRealizadoMes?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSolicitacaoMaterialRealizadoMes(int idUsuario);

        /// <summary>
        /// Takes only the company id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectGrupoProdutoCompleto?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectGrupoProdutoCompleto(int idEmpresa);

        /// <summary>
        /// IdTipoDocumentoAssinatura is a third int, checked only by the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectDocumentoAssinaturaPorUsuario?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdTipoDocumentoAssinatura={IdTipoDocumentoAssinatura}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDocumentoAssinaturaPorUsuario(int IdEmpresa, int IdUsuario, int IdTipoDocumentoAssinatura);

        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionarioRealizadoPeriodo?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionarioRealizadoPeriodo(int idUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioMultiplaEscolha?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioMultiplaEscolha(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdProduto is a third int, and it binds as 0 when omitted.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEstoquePedido?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdProduto={IdProduto}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEstoquePedido(int IdEmpresa, int IdUsuario, int IdProduto);

        /// <summary>
        /// IdPedido takes the place of IdProduto from the operation above.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectEstoqueProdutosPedido?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&IdPedido={IdPedido}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEstoqueProdutosPedido(int IdEmpresa, int IdUsuario, int IdPedido);

        /// <summary>
        /// Takes the user first, then the company, as do the two Meta operations below it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectContatoEscola?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectContatoEscola(int IdUsuario, int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaMatinalDetalhado?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaMatinalDetalhado(int IdUsuario, int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectMetaMatinalGerencial?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectMetaMatinalGerencial(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The key is spelled IdCLiente and bound as a string. Case-insensitive matching would also
        /// accept IdCliente in the URL, and an absent key gives null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTitulosClientes?IdCLiente={IdCLiente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTitulosClientes(string IdCLiente);

        [OperationContract]
        [WebGet(UriTemplate = "SelectVerba?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectVerba(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// CEP is a string, so leading zeros survive, unlike Documento in SelectConsultaReceita. A
        /// missing CEP arrives as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "BuscaCEP?CEP={CEP}", ResponseFormat = WebMessageFormat.Json)]
        Stream BuscaCEP(string CEP);

        /// <summary>
        /// Takes two user ids, IdUsuarioLogado and IdUsuario, bound separately. DataInicio and
        /// DataTermino convert as DateTime, and Status is an int with no range check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRespostaFacilitiesCronogramaTarefaListagem?IdEmpresa={IdEmpresa}&IdUsuarioLogado={IdUsuarioLogado}&IdUsuario={IdUsuario}&DataInicio={DataInicio}&DataTermino={DataTermino}&Status={Status}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa, int IdUsuarioLogado, int IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino, int Status);

        /// <summary>
        /// Has no template variables, so the method receives no input from the URL.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectTabsStatusTarefas", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTabsStatusTarefas();

        /// <summary>
        /// IdRespostaTarefa is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectFotosRespostaCronograma?IdRespostaTarefa={IdRespostaTarefa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFotosRespostaCronograma(int IdRespostaTarefa);

        /// <summary>
        /// Mes and Ano are ints here, so Mes=abc fails binding, while SelectApontamentoSubordinados
        /// accepts such text as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectBonusVendas?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}&Mes={Mes}&Ano={Ano}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectBonusVendas(int IdEmpresa, int IdUsuario, int Mes, int Ano);

        /// <summary>
        /// Keyed by the property evaluation id and the company.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAvaliacaoImovelRetorno?IdAvaliacaoImovel={IdAvaliacaoImovel}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAvaliacaoImovelRetorno(int IdAvaliacaoImovel, int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectAvaliacaoImovel?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAvaliacaoImovel(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Keyed by company and client, with no user id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectClienteDocumento?IdEmpresa={IdEmpresa}&IdCliente={IdCliente}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClienteDocumento(int IdEmpresa, int IdCliente);
    }    
}
