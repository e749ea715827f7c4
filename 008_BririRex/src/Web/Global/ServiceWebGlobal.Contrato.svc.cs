/*
 * Declares the WCF service contract for the portal back end and begins the partial class that
 * implements it. Every [OperationContract] member of IServiceWebGlobal becomes a callable
 * operation; the methods shown answer by creating a business object and returning its Retorno
 * result unchanged. Attributes on the class register OperationErrorHandlerBehavior on every
 * channel dispatcher and add CORS headers for any origin, echoing requested headers.
 * MaxItemsInObjectGraph = int.MaxValue lifts the serializer's object-count cap, so large DataSet
 * and list replies are limited only by the binding's message size. Because the class is partial,
 * its declarations together must implement every interface member or the build fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using MibeTec.Areas;
using MibeTec.Clientes;
using MibeTec.Formularios;
using MibeTec.Global;
using MibeTec.Pedidos;
using MibeTec.Treinamento;
using MibeTec.Usuarios;
using ZenraVel.Enums;
using ZenraVel.Retornos;


using QualeMex.Areas;
using QualeMex.Global;
using QualeMex.Treinamento;
using QualeMex.Clientes;
using QualeMex.Usuarios;
using MibeTec;
using QualeMex.Cargos;
using MibeTec.Usuarios;
using QualeMex.Formularios;
using QualeMex.Relatorios;
using QualeMex.Leads;
using MibeTec.Leads;
using QualeMex.Areas;
using QualeMex.Sports;
using QualeMex.Feed;
using QualeMex.Game;
using QualeMex.RelogioPontos;
using MibeTec.RelogioPontos;
using QualeMex.SolicitacaoMaterials;
using MibeTec.SolicitacaoMaterials;
using QualeMex.PontoEletronico;
using MibeTec.PontoEletronico;
using System.Web;
using System.Data.Services.Client;
using QualeMex.ServicosFacilities;
using QualeMex.Alertas;
using MibeTec.Alertas;
using MibeTec.ServicosFacilities;
using QualeMex.EPIs;
using QualeMex.Roteiro;
using QualeMex.DocumentoAssinaturas;
using QualeMex.Metas;
using MibeTec.Metas;
using QualeMex.FormularioEditavel;
using QualeMex.GestaoPontos;
using QualeMex.Avaliacoes;


using QualeMex.Pedidos;


namespace BririRex.Web.Global
{
    /// <summary>
    /// Operation names in a WCF contract must be unique, so an overload of any member needs its own
    /// Name on [OperationContract]. Parameter names become message element names, so renaming a
    /// parameter changes what every caller must send.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebGlobal
    {
        #region "Areas"

        /// <summary>
        /// Both ids are plain int, so a caller cannot leave either out. A zero travels as a real
        /// value, not as an absent filter.
        /// </summary>
        [OperationContract]
        Retorno<List<FuncionalidadeDTO>> SelectFuncionalidade(int IdUsuario, int IdTipoArea);

        /// <summary>
        /// DataInicio and DataTermino are non-nullable DateTime, so every call carries a full
        /// period. Nothing in the contract requires DataInicio to come before DataTermino.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroDTO>> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The lower-case names idCompanhia and idUsuario are the element names callers send, and
        /// message element names are case-sensitive.
        /// </summary>
        [OperationContract]
        Retorno<List<EmpresaDTO>> SelectEmpresaCompanhia(int idCompanhia, int idUsuario);

        /// <summary>
        /// SelectAreaFuncionalidade and SelectAreaFuncionalidadeWeb have identical parameters and
        /// result type. Only the operation name a client calls tells them apart.
        /// </summary>
        [OperationContract]
        Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidade(int idUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidadeWeb(int idUsuario, int IdEmpresa);

        #endregion

        #region "Global"

        /// <summary>
        /// IdUsuario is int?, so the message may carry no user at all. IdDominio is required.
        /// </summary>
        [OperationContract]
        Retorno<List<ValorDTO>> SelectValorDominio(int? IdUsuario, int IdDominio);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectTipoStatusAvaliacao(int IdEmpresa);

        [OperationContract]
        Retorno<List<EstadoDTO>> SelectEstado(int IdUsuario);

        /// <summary>
        /// Returns Retorno&lt;String&gt; rather than plain Retorno, so this update hands a string
        /// payload back to the caller.
        /// </summary>
        [OperationContract]
        Retorno<String> UpdateStatusLocalIntermediario(int IdLocalIntermediario, int IdStatatusLocalIntermediario);

        [OperationContract]
        Retorno<List<TipoIndicadorDTO>> SelectIndicadorFotoEmpresa(int IdEmpresa);

        /// <summary>
        /// valorRadio is a plain int that travels beside the reference date. The range of values it
        /// may take is fixed by the implementation, not by this contract.
        /// </summary>
        [OperationContract]
        Retorno<List<DiasMesDTO>> SelectDiaMesAgenda(DateTime Data, int valorRadio);

        /// <summary>
        /// Takes a user id and one DateTime, not a period. Any span around that date comes from the
        /// implementation.
        /// </summary>
        [OperationContract]
        Retorno<List<DiasSemanaDTO>> SelectDiaSemanaRoteiro(DateTime Data, int IdUsuario);

        [OperationContract]
        Retorno<List<AgendaCarteiraClienteDTO>> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia);

        /// <summary>
        /// DuplicaAgendaSemana, RemoveAgendaSemana and DuplicaAgendaSemanaCronograma take the same
        /// user-plus-period parameters and return plain Retorno, with no payload type.
        /// </summary>
        [OperationContract]
        Retorno DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdUsuariosCopia is an array, so one call can name many target users. It may arrive
        /// empty, or null if the element is left out of the message.
        /// </summary>
        [OperationContract]
        Retorno CopiarAgendaSemanaCronograma(int IdUsuario, int[] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eight int[] hierarchy filters plus a period; IdUsuario is int?, so the call may name no
        /// user. The result is a DataSet, whose tables and columns the contract leaves open.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectMetaPortal(int IdEmpresa, int? IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Fetching one meta by id also requires the caller's IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<MetaDTO> SelectMetaPortalPorId(int IdUsuario, int IdMeta);

        /// <summary>
        /// Insert and update share one operation. The bool desativar travels beside the MetaDTO in
        /// the same call, and IdUsuario may be omitted because it is int?.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateMeta(int IdEmpresa, int? IdUsuario, MetaDTO meta, bool desativar);

        /// <summary>
        /// The uploaded file travels as the String arquivo, with its extensao sent separately.
        /// Binary content must therefore be encoded into text by the caller. Datareferencia and
        /// IdTipoMeta accompany the load.
        /// </summary>
        [OperationContract]
        Retorno InsertCargaMeta(int IdEmpresa, int? IdUsuario, String arquivo, String extensao, DateTime Datareferencia, int IdTipoMeta);

        #endregion

        #region "Produtos"

        /// <summary>
        /// Returned as a DataSet, which DataContractSerializer sends together with its schema.
        /// Column changes in the implementation therefore reach callers without any change to this
        /// contract.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectProdutoEmpresa(int idEmpresa);

        /// <summary>
        /// Company, Status and the free-text CampoBusca form the search triple repeated by most
        /// SelectCadastro* operations. CampoBusca is a string and may arrive null or empty.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroProduto(Int32 IdEmpresa, bool Status, string CampoBusca);

        /// <summary>
        /// Only the id is passed, with no target state, so whether the product ends up active or
        /// inactive is decided by the implementation rather than by the caller.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarProduto(int idProduto);

        /// <summary>
        /// InsertProduto and AlterarProduto take the same ProdutoCadastroDTO. The operation chosen,
        /// not anything in the DTO type, tells which action the caller wants.
        /// </summary>
        [OperationContract]
        Retorno InsertProduto(ProdutoCadastroDTO produto);

        [OperationContract]
        Retorno AlterarProduto(ProdutoCadastroDTO produtoDTO);

        /// <summary>
        /// Int32 and int are the same type in C#, so mixing the two spellings across this contract
        /// does not change the message.
        /// </summary>
        [OperationContract]
        Retorno<ProdutoCadastroDTO> SelectProdutoUpdate(Int32 IdProduto);

        #endregion

        #region "Treinamentos"

        /// <summary>
        /// Same company, status and text triple as SelectCadastroProduto, returning a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroTreinamento(Int32 IdEmpresa, bool Status, string CampoBusca);

        /// <summary>
        /// Callers send the id under the element name idMidia.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarTreinamento(int idMidia);

        [OperationContract]
        Retorno InsertTreinamento(TreinamentoCadastroDTO treinamento);

        [OperationContract]
        Retorno AlterarTreinamento(TreinamentoCadastroDTO treinamentoDTO);

        [OperationContract]
        Retorno<TreinamentoCadastroDTO> SelectTreinamentoUpdate(Int32 IdTreinamento);

        /// <summary>
        /// Needs both user and company ids, unlike the other training operations, which take a
        /// single id or DTO.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoTabMidiaDTO>> SelectTipoTabMidia(int IdUsuario, int IdEmpresa);

        #endregion

        #region "Clientes"

        /// <summary>
        /// Takes only the company id, with none of the status or search filters that
        /// SelectCadastroCliente applies.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectExtrairClientes(int IdEmpresa);

        /// <summary>
        /// Adds the IdTipoCliente array to the usual search triple. A zero-length array is a valid
        /// message value.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroCliente(Int32 IdEmpresa, bool Status, string CampoBusca, int[] IdTipoCliente);

        [OperationContract]
        Retorno<DataSet> SelectCadastroClienteGeral(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCliente(int idCliente);

        /// <summary>
        /// Returns Retorno&lt;string&gt; instead of a list, so all autocomplete entries reach the
        /// caller packed in one string whose layout the implementation defines.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectClienteEmpresaAutoComplete(Int32 IdEmpresa);

        /// <summary>
        /// Same single-string reply as the company version, narrowed by IdUsuario as well.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectCarteiraClienteEmpresaAutoComplete(Int32 IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<string> SelectUsuarioEmpresaAutoComplete(Int32 IdEmpresa);

        [OperationContract]
        Retorno<DataSet> SelectClienteAtivo(Int32 IdEmpresa, string CampoBusca);

        /// <summary>
        /// DataReferencia is one DateTime rather than a period, so these agenda lookups are keyed
        /// by a single reference date together with company and user.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectClienteAgenda(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectAgendaRoteiro(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        /// <summary>
        /// InsertCliente and AlterarCliente share ClienteCadastroDTO, following the same pattern as
        /// the product and training operations.
        /// </summary>
        [OperationContract]
        Retorno InsertCliente(ClienteCadastroDTO cliente);

        [OperationContract]
        Retorno<ClienteCadastroDTO> SelectClienteUpdate(Int32 IdCliente);

        /// <summary>
        /// SelectClientePorUsuario, SelectClientePorEmpresa and SelectCarteiraCliente all return
        /// List&lt;ClienteDTO&gt;. They differ only in which ids are passed.
        /// </summary>
        [OperationContract]
        Retorno<List<ClienteDTO>> SelectClientePorUsuario(Int32 IdUsuario, Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<ClienteDTO>> SelectClientePorEmpresa(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<ClienteDTO>> SelectCarteiraCliente(Int32 IdEmpresa, Int32 IdUsuario);

        [OperationContract]
        Retorno AlterarCliente(ClienteCadastroDTO clienteDTO);

        #endregion

        #region "Tabelas"
        //SegmentoDTO
        [OperationContract]
        Retorno<List<SegmentoDTO>> SelectComboSegmento(int IdEmpresa);

        //BandeiraDTO
        [OperationContract]
        Retorno<List<BandeiraDTO>> SelectComboBandeira(int IdEmpresa);

        /// <summary>
        /// Each table write takes the company id beside its DTO and covers both insert and update
        /// in one operation.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateBandeira(int idEmpresa, BandeiraDTO bandeira);

        //RedeDTO
        [OperationContract]
        Retorno<List<RedeDTO>> SelectComboRede(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateRede(int idEmpresa, RedeDTO rede);

        //MarcaDTO
        [OperationContract]
        Retorno<List<MarcaDTO>> SelectComboMarca(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateMarca(int idEmpresa, MarcaDTO marca);

        //SubCategoriaDTO
        [OperationContract]
        Retorno<List<SubCategoriaDTO>> SelectComboSubCategoria(int IdEmpresa);

        /// <summary>
        /// Unlike the other table writes, which are scoped by a company id, this one takes
        /// IdCategoria beside the SubCategoriaDTO.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateSubCategoria(int IdCategoria, SubCategoriaDTO subCategoria);

        //CategoriaDTO
        [OperationContract]
        Retorno<List<CategoriaDTO>> SelectComboCategoria(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateCategoria(int IdEmpresa, CategoriaDTO categoria);
        #endregion

        #region "Alertas"

        /// <summary>
        /// Alert search uses the same company, status and text triple and returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroAlerta(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarAlerta(int idAlerta);

        [OperationContract]
        Retorno InsertAlerta(AlertaCadastroDTO Alerta);

        [OperationContract]
        Retorno AlterarAlerta(AlertaCadastroDTO AlertaDTO);

        [OperationContract]
        Retorno<AlertaCadastroDTO> SelectAlertaUpdate(Int32 IdAlerta);

        /// <summary>
        /// The diretoria, regional, filial and cargo lookups for an alert are four separate
        /// operations keyed by the same IdAlerta. Filling one alert form therefore takes several
        /// calls.
        /// </summary>
        [OperationContract]
        Retorno<List<DiretoriaDTO>> SelectAlertaDiretoriaUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<RegionalDTO>> SelectAlertaRegionalUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<FilialDTO>> SelectAlertaFilialUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectAlertaCargoUpdate(Int32 IdAlerta);

        /// <summary>
        /// The SelectCombo* lookups in this block are keyed only by company.
        /// </summary>
        [OperationContract]
        Retorno<List<DiretoriaDTO>> SelectComboDiretoria(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<RegionalDTO>> SelectComboRegional(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<FilialDTO>> SelectComboFilial(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectComboCargo(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<RegraDTO>> SelectRegra(Int32 IdEmpresa);

        #endregion

        #region "Relagorios Automaticos Email"

        /// <summary>
        /// The automatic e-mail report operations mirror the alert block: search, toggle, insert,
        /// alter and fetch by id.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroRelatoriosAutomaticosEmail(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno InsertRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno AlterarRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO);

        [OperationContract]
        Retorno<RelatoriosAutomaticosEmailCadastroDTO> SelectRelatoriosAutomaticosEmailUpdate(Int32 IdRelatoriosAutomaticosEmail);

        /// <summary>
        /// Returns ValorDTO entries, the same value type used by SelectValorDominio and
        /// SelectTipoStatusAvaliacao.
        /// </summary>
        [OperationContract]
        Retorno<List<ValorDTO>> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(Int32 IdRelatoriosAutomaticosEmail);

        /// <summary>
        /// Takes no parameters, so its list cannot vary with company or user.
        /// </summary>
        [OperationContract]
        Retorno<List<ValorDTO>> SelectComboTipoRelatoriosAutomaticos();

        #endregion

        #region "Usuarios"

        /// <summary>
        /// SelectExtrairUsuarios and SelectCadastroUsuario take identical parameters and both
        /// return a DataSet. Only the operation name separates them.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectExtrairUsuarios(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuario(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarUsuario(int idUsuario);

        [OperationContract]
        Retorno InsertUsuario(UsuarioCadastroDTO usuario);

        [OperationContract]
        Retorno AlterarUsuario(UsuarioCadastroDTO usuarioDTO);

        /// <summary>
        /// Takes a user id and a language id and returns plain Retorno, with no payload type.
        /// </summary>
        [OperationContract]
        Retorno SelecionaIdioma(int IdUsuario, int IdIdioma);

        [OperationContract]
        Retorno<UsuarioCadastroDTO> SelectUsuarioUpdate(Int32 IdUsuario);

        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectComboSuperior(Int32 IdEmpresa);

        /// <summary>
        /// IdCliente is an Int32[], so superiors for several clients are requested in one call.
        /// </summary>
        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectComboSuperiorPorIdCliente(Int32 IdEmpresa, Int32[] IdCliente);

        [OperationContract]
        Retorno<List<CanalDTO>> SelectComboCanal(Int32 IdEmpresa);

        #endregion

        #region "Formulários"

        /// <summary>
        /// Adds IdTipoFuncionalidade to the usual status and text filters, so the same search is
        /// narrowed by functionality type as well.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroFormularioCoaching(Int32 IdEmpresa, bool Status,Int32 IdTipoFuncionalidade, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFormulario(int idFormulario);

        /// <summary>
        /// Takes a whole FormularioCadastroDTO, but the implementation below reads only its Id and
        /// delegates to SelectFormularioUpdate. The DTO's other fields have no effect.
        /// </summary>
        [OperationContract]
        Retorno<FormularioCadastroDTO> SelectFormularioPorId(FormularioCadastroDTO formulario);

        [OperationContract]
        Retorno<List<FormularioDTO>> SelectFormularioPorIdTipo(Int32 IdEmpresa, Int32 IdTipo);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectComboTipoRelatoriosCoaching();

        /// <summary>
        /// Status comes before IdFormulario here, and no company id is passed.
        /// </summary>
        [OperationContract]
        Retorno<List<PassoQuestionarioDTO>> SelectCadastroQuestionario(bool Status, Int32 IdFormulario);

        [OperationContract]
        Retorno InsertFormularioCadastro(FormularioCadastroDTO formulario);

        [OperationContract]
        Retorno<FormularioCadastroDTO> SelectFormularioUpdate(Int32 IdFormulario);

        [OperationContract]
        Retorno AlterarFormulario(FormularioCadastroDTO formularioDTO);

        [OperationContract]
        Retorno AtivarDesativarQuestionario(int idQuestionario);

        [OperationContract]
        Retorno InsertQuestionarioCadastro(QuestionarioCadastroDTO questionario);

        [OperationContract]
        Retorno AlterarQuestionario(QuestionarioCadastroDTO questionarioDTO);

        /// <summary>
        /// Parameterless lookup, like SelectComboTipoRelatoriosCoaching.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoQuestionarioDTO>> SelectTipoQuestionario();

        #endregion

        #region "Cargo"

        [OperationContract]
        Retorno<List<CargoDTO>> SelectCargoEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectCargo(int IdUsuario, Int32 IdEmpresa, string CampoBusca);

        /// <summary>
        /// Fetching one cargo requires IdUsuario as well as the cargo Id.
        /// </summary>
        [OperationContract]
        Retorno<CargoDTO> SelectCargoPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarCargo(int Id);

        /// <summary>
        /// Only the CargoDTO is sent, with no separate company id, so any company scoping has to
        /// come from fields inside the DTO.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateCargo(CargoDTO Cargo);

        #endregion

        #region "Justificativa Aprovação"

        /// <summary>
        /// Six int[] filters and a period. SelectJustificativaAprovacaoExportacao and
        /// RelatorioAgendaJustificativa take exactly the same list, so a change to these filters
        /// usually has to be made in all three.
        /// </summary>
        [OperationContract]
        Retorno<List<AgendaJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente,  int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<AgendaJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaJustificativa);

        /// <summary>
        /// The acting user travels as IdUsuarioLogado beside the company id and the justification
        /// DTO.
        /// </summary>
        [OperationContract]
        Retorno AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa);

        /// <summary>
        /// Differs from the approval call by an extra leading IdUsuarioClienteAgenda, the first
        /// parameter.
        /// </summary>
        [OperationContract]
        Retorno SalvarAgendaJustificativa(int IdUsuarioClienteAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa);

        [OperationContract]
        Retorno<List<TipoAgendaJustificativaDTO>> SelectTipoAgendaJustificativa(int IdEmpresa);

        //FACILITIES

        [OperationContract]
        Retorno SalvarAgendaCronogramaJustificativa(int IdFacilitiesCronogramaTarefasAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa);

        /// <summary>
        /// Mirrors AprovarReprovarAgendaJustificativa but carries the cronograma justification DTO.
        /// </summary>
        [OperationContract]
        Retorno AprovarReprovarAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa);
        

        /// <summary>
        /// IdLocais is a string[], while every other id filter in this block is an int[].
        /// </summary>
        [OperationContract]
        Retorno<DataSet> RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<FacilitiesCronogramaDTO>> SelectComboCronograma(Int32 IdEmpresa);

        /// <summary>
        /// The justification text travels under the element name justifiicativa, beside the record
        /// id and the int type id.
        /// </summary>
        [OperationContract]
        Retorno EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, string justifiicativa, int idTipoJustificativa);

        [OperationContract]
        Retorno ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa);

        #endregion

        #region "Catalogo de afastamento do colaborador"

        /// <summary>
        /// Ativo is an Int32[] rather than a bool, so several status values can be selected in one
        /// search.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuarioAfastamento(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters as SelectCadastroUsuarioAfastamento, so filter changes belong in both.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuarioAfastamentoExportacao(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento);

        [OperationContract]
        Retorno InsertUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento);

        [OperationContract]
        Retorno AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO);

        [OperationContract]
        Retorno<UsuarioAfastamentoDTO> SelectUsuarioAfastamentoUpdate(Int32 IdUsuarioAfastamento);

        #endregion

        #region "Carga"

        /// <summary>
        /// Each Importar* operation takes a whole list, so one call ships an entire load. With the
        /// object-graph cap lifted on the class, list size is bounded by the binding's message
        /// limits.
        /// </summary>
        [OperationContract]
        Retorno ImportarCargaUsuario(List<CargaUsuarioDTO> ListaUsuario);

        [OperationContract]
        Retorno ImportarCargaCliente(List<CargaClienteDTO> ListaCliente);

        [OperationContract]
        Retorno ImportarCargaAgenda(List<CargaAgendaDTO> ListaAgenda);

        [OperationContract]
        Retorno ImportarCargaUsuarioEPI(List<CargaUsuarioEPIDTO> Lista);

        [OperationContract]
        Retorno ImportarCargaMaterial(List<CargaMaterialDTO> Lista);

        /// <summary>
        /// The load operations differ only in the DTO type of their list, and all return plain
        /// Retorno.
        /// </summary>
        [OperationContract]
        Retorno ImportarCargaCanal(List<CargaCanalDTO> ListaCanal);

        [OperationContract]
        Retorno ImportarCargaDiretoria(List<CargaDiretoriaDTO> ListaDiretoria);

        [OperationContract]
        Retorno ImportarCargaRegional(List<CargaRegionalDTO> ListaRegional);

        [OperationContract]
        Retorno ImportarCargaFilial(List<CargaFilialDTO> ListaFilial);

        [OperationContract]
        Retorno ImportarCargaProduto(List<CargaProdutoDTO> ListaProduto);

        [OperationContract]
        Retorno ImportarCargaMarca(List<CargaMarcaDTO> ListaMarca);

        [OperationContract]
        Retorno ImportarCargaCategoria(List<CargaCategoriaDTO> ListaCategoria);

        [OperationContract]
        Retorno ImportarCargaSubCategoria(List<CargaSubCategoriaDTO> ListaSubCategoria);

        [OperationContract]
        Retorno ImportarCargaFamilia(List<CargaFamiliaDTO> ListaFamilia);

        /// <summary>
        /// The cronograma load follows the same whole-list pattern as the other imports.
        /// </summary>
        [OperationContract]
        Retorno ImportarCargaCronograma(List<CargaCronogramaDTO> ListaCronograma);

        #endregion

        #region"Canal"

        /// <summary>
        /// Canal, Diretoria, Regional, Filial, Marca, Categoria, SubCategoria and Familia each
        /// repeat the same five operations: search, toggle by id, insert, alter and fetch by id.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroCanal(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCanal(int idCanal);

        [OperationContract]
        Retorno InsertCanal(CanalCadastroDTO canal);

        [OperationContract]
        Retorno AlterarCanal(CanalCadastroDTO canalDTO);

        [OperationContract]
        Retorno<CanalCadastroDTO> SelectCanalUpdate(Int32 IdCanal);

        #endregion

        #region"Diretoria"

        /// <summary>
        /// Diretoria search uses the shared company, status and text triple.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroDiretoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarDiretoria(int idDiretoria);

        [OperationContract]
        Retorno InsertDiretoria(DiretoriaCadastroDTO Diretoria);

        [OperationContract]
        Retorno AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO);

        [OperationContract]
        Retorno<DiretoriaCadastroDTO> SelectDiretoriaUpdate(Int32 IdDiretoria);

        #endregion

        #region"Regional"

        /// <summary>
        /// Regional search follows the same triple and DataSet reply.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroRegional(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarRegional(int idRegional);

        [OperationContract]
        Retorno InsertRegional(RegionalCadastroDTO Regional);

        [OperationContract]
        Retorno AlterarRegional(RegionalCadastroDTO RegionalDTO);

        [OperationContract]
        Retorno<RegionalCadastroDTO> SelectRegionalUpdate(Int32 IdRegional);

        #endregion

        #region"Filial"

        /// <summary>
        /// Filial search follows the same triple and DataSet reply.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroFilial(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFilial(int idFilial);

        [OperationContract]
        Retorno InsertFilial(FilialCadastroDTO Filial);

        [OperationContract]
        Retorno AlterarFilial(FilialCadastroDTO FilialDTO);

        [OperationContract]
        Retorno<FilialCadastroDTO> SelectFilialUpdate(Int32 IdFilial);

        #endregion

        #region"Marca"

        /// <summary>
        /// Marca search follows the same triple and DataSet reply. The table-block
        /// InsertUpdateMarca is a separate operation with its own DTO.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroMarca(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarMarca(int idMarca);

        [OperationContract]
        Retorno InsertMarca(MarcaCadastroDTO marca);

        [OperationContract]
        Retorno AlterarMarca(MarcaCadastroDTO marcaDTO);

        [OperationContract]
        Retorno<MarcaCadastroDTO> SelectMarcaUpdate(Int32 IdMarca);

        #endregion

        #region"Categoria"

        /// <summary>
        /// Categoria search follows the same pattern. Its writes use CategoriaCadastroDTO, not the
        /// CategoriaDTO of the table block.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroCategoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCategoria(int idCategoria);

        [OperationContract]
        Retorno InsertCategoria(CategoriaCadastroDTO categoria);

        [OperationContract]
        Retorno AlterarCategoria(CategoriaCadastroDTO categoriaDTO);

        [OperationContract]
        Retorno<CategoriaCadastroDTO> SelectCategoriaUpdate(Int32 IdCategoria);

        #endregion

        #region"SubCategoria"

        [OperationContract]
        Retorno<DataSet> SelectCadastroSubCategoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarSubCategoria(int idSubCategoria);

        [OperationContract]
        Retorno InsertSubCategoria(SubCategoriaCadastroDTO subCategoria);

        [OperationContract]
        Retorno AlterarSubCategoria(SubCategoriaCadastroDTO subCategoriaDTO);

        [OperationContract]
        Retorno<SubCategoriaCadastroDTO> SelectSubCategoriaUpdate(Int32 IdSubCategoria);

        #endregion

        #region"Familia"

        /// <summary>
        /// Familia search follows the same pattern.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroFamilia(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFamilia(int idFamilia);

        [OperationContract]
        Retorno InsertFamilia(FamiliaCadastroDTO familia);

        [OperationContract]
        Retorno AlterarFamilia(FamiliaCadastroDTO familiaDTO);

        [OperationContract]
        Retorno<FamiliaCadastroDTO> SelectFamiliaUpdate(Int32 IdFamilia);

        #endregion

        #region"Noticia Mural"

        [OperationContract]
        Retorno<DataSet> SelectCadastroNoticia(Int32 IdEmpresa, bool Status, string CampoBusca);

        /// <summary>
        /// SelectNoticiaWeb returns a typed List&lt;NoticiaDTO&gt; from company and text only.
        /// SelectCadastroNoticia also filters by Status and returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<List<NoticiaDTO>> SelectNoticiaWeb(Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarNoticia(int idNoticia);

        [OperationContract]
        Retorno InsertNoticia(NoticiaCadastroDTO Noticia);

        [OperationContract]
        Retorno AlterarNoticia(NoticiaCadastroDTO NoticiaDTO);

        [OperationContract]
        Retorno<NoticiaCadastroDTO> SelectNoticiaUpdate(Int32 IdNoticia);

        /// <summary>
        /// Needs both the news id and the media id, so one media item is addressed within one news
        /// entry.
        /// </summary>
        [OperationContract]
        Retorno DesativarNoticiaMidia(Int32 IdNoticia, int IdMidia);

        #endregion

        #region "Leads"

        /// <summary>
        /// A single int IdTipoCargo, five Int32[] filters and a period. Each array is a separate
        /// element in the message.
        /// </summary>
        [OperationContract]
        Retorno<List<LeadDTO>> SelectLead(Int32 IdEmpresa, Int32 IdUsuario, int IdTipoCargo, string CampoBusca, Int32[] IdTipoFaseLead, Int32[] IdTipoOrigemLead, Int32[] IdResponsavel, Int32[] IdTipoOpcaoLead, Int32[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<HistoricoLeadDTO>> SelectHistoricoLead(Int32 IdLead);

        /// <summary>
        /// SelectHistoricoLead and SelectMapaHistoricoLead are both keyed by IdLead but return
        /// different DTO lists.
        /// </summary>
        [OperationContract]
        Retorno<List<MapaHistoricoLeadDTO>> SelectMapaHistoricoLead(Int32 IdLead);

        [OperationContract]
        Retorno<List<LeadProdutoInteresseDTO>> SelectLeadProdutoInteresse(Int32 IdLead);

        [OperationContract]
        Retorno<DataSet> SelectProdutoInteresseLead(Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<LeadDTO> SelectLeadPorId(Int32 IdLead);

        [OperationContract]
        Retorno<List<ResponsavelLeadDTO>> SelectResponsavelLead(Int32 IdLead);

        [OperationContract]
        Retorno<List<TipoAtividadeLeadDTO>> SelectTipoAtividadeLead(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<TipoFaseLeadDTO>> SelectTipoFaseLead(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<TipoOrigemLeadDTO>> SelectTipoOrigemLead(Int32 IdEmpresa);

        /// <summary>
        /// InsertUpdateLead and UpdateFaseLead both take a whole LeadDTO.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateLead(LeadDTO lead);

        [OperationContract]
        Retorno UpdateFaseLead(LeadDTO lead);

        [OperationContract]
        Retorno InsertResponsavelLead(ResponsavelLeadDTO responsavelLead);

        [OperationContract]
        Retorno InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse);

        /// <summary>
        /// RemoveLeadProdutoInteresse and UpdateStatusResponsavelLead each send the acting
        /// IdUsuario with the target id.
        /// </summary>
        [OperationContract]
        Retorno RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario);

        [OperationContract]
        Retorno UpdateStatusResponsavelLead(int Id, int IdUsuario);

        [OperationContract]
        Retorno InsertHistoricoLead(HistoricoLeadDTO historicoLead);

        /// <summary>
        /// Latitude and Longitude are double and GPS is a bool, so the position and the flag travel
        /// as separate values beside the Observacao text.
        /// </summary>
        [OperationContract]
        Retorno UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS);

        #endregion "Leads"

        #region "Areas"

        /// <summary>
        /// IdCargoLogado is passed in addition to IdUsuario and the target Id.
        /// </summary>
        [OperationContract]
        Retorno<List<FuncionalidadeDTO>> SelectFuncionalidadeSemCargo(int Id, int IdUsuario, int IdCargoLogado);

        [OperationContract]
        Retorno<List<FuncionalidadeCargoDTO>> SelectFuncionalidadePorCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFuncionalidadeCargo(int Id);

        [OperationContract]
        Retorno InsertFuncionalidadeCargo(FuncionalidadeCargoDTO FuncionalidadeCargo);

        /// <summary>
        /// Batch form of InsertFuncionalidadeCargo: one cargo with an int[] of functionality ids.
        /// </summary>
        [OperationContract]
        Retorno InsertFuncionalidadeCargos(int IdCargo, int[] IdFuncionalidade);

        [OperationContract]
        Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidadeSemCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno<List<SubFuncionalidadeCargoDTO>> SelectSubFuncionalidadePorCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarSubFuncionalidadeCargo(int Id);

        [OperationContract]
        Retorno InsertSubFuncionalidadeCargo(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo);

        /// <summary>
        /// Batch form of InsertSubFuncionalidadeCargo, with the same cargo-plus-array shape.
        /// </summary>
        [OperationContract]
        Retorno InsertSubFuncionalidadeCargos(int IdCargo, int[] IdSubFuncionalidade);

        #endregion "Areas"

        #region "Feed"

        /// <summary>
        /// Returns List&lt;string&gt;, so the hours arrive as text, not as DateTime.
        /// </summary>
        [OperationContract]
        Retorno<List<string>> SelectHoraDia(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdCliente is an int[] filter beside the user, company and text.
        /// </summary>
        [OperationContract]
        Retorno<List<FeedDTO>> SelectFeed(Int32 IdUsuario, Int32 IdEmpresa, string CampoBusca, int[] IdCliente);

        [OperationContract]
        Retorno<FeedDTO> SelectFeedPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFeed(int Id);

        [OperationContract]
        Retorno InsertUpdateFeed(FeedDTO Feed);

        /// <summary>
        /// Media lookup for one feed, requiring the caller's IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<List<FeedMidiaDTO>> SelectFeedMidiaPorIdFeed(Int32 IdFeed, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFeedMidia(int Id);

        [OperationContract]
        Retorno AtivarDesativarFeedComentario(int Id);

        #endregion "Feed"

        #region "Metodologia"

        [OperationContract]
        Retorno<List<MetodologiaDTO>> SelectMetodologia(int IdUsuario, Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<MetodologiaDTO> SelectMetodologiaPorId(Int32 Id, int IdUsuario, Int32 IdEmpresa);

        /// <summary>
        /// Unlike most AtivarDesativar operations, this one also takes IdUsuario and IdEmpresa
        /// besides the target Id.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarMetodologia(int Id, int IdUsuario, Int32 IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateMetodologia(MetodologiaDTO Metodologia);

        [OperationContract]
        Retorno<List<MetodologiaImagemDTO>> SelectMetodologiaMidiaPorIdMetodologia(int IdMetodologia, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Media toggle with the same three-id shape as the metodologia toggle.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarMetodologiaMidia(int Id, int IdUsuario, int IdEmpresa);

        #endregion "Metodologia"

        #region "Perfil"

        /// <summary>
        /// The image is identified only by nomeImagem; no file content travels in this call.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateImagemPerfil(int IdUsuario, string nomeImagem);

        #endregion

        #region "Game"
        
        /// <summary>
        /// IdTipoRanking selects the ranking kind, and the reply is a single RankingUsuarioDTO, not
        /// a list.
        /// </summary>
        [OperationContract]
        Retorno<RankingUsuarioDTO> SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking);

        #endregion "Game"

        #region "Idioma"

        [OperationContract]
        Retorno<List<IdiomaDTO>> SelectIdioma(int IdUsuario);

        [OperationContract]
        Retorno<List<DicionarioDTO>> SelectDicionario(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Parameterless, so it needs no user or company.
        /// </summary>
        [OperationContract]
        Retorno<List<DicionarioDTO>> SelectDicionarioIdiomaPadrao();

        #endregion

        #region "Servicos FACi"

        #region "PONTO"

        /// <summary>
        /// Takes only the DeslocamentoDTO, with no separate user or company id.
        /// </summary>
        [OperationContract]
        Retorno InsertDeslocamentoPlataforma(DeslocamentoDTO ponto);

        [OperationContract]
        Retorno InsertUpdateLocalIntermediario(LocalIntermediarioDTO localIntermediario);

        /// <summary>
        /// The three ints together identify the record: deslocamento, local type and apontamento
        /// type.
        /// </summary>
        [OperationContract]
        Retorno<LocalIntermediarioDTO> SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento);

        [OperationContract]
        Retorno<RelogioPontoDTO> SelectRelatorioEspelhoEdicaoRelogioPonto(int idRelogioPonto);

        /// <summary>
        /// guid and data are strings, so the date format is agreed with the implementation and not
        /// checked by the serializer.
        /// </summary>
        [OperationContract]
        Retorno<List<RelogioPontoDTO>> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario);

        [OperationContract]
        Retorno InsertUpdateRelogioPonto(RelogioPontoDTO relogioPonto);

        #endregion

        #region "Solicitação Material"

        /// <summary>
        /// Status comes last here, after CampoBusca, unlike the SelectCadastro* operations.
        /// </summary>
        [OperationContract]
        Retorno<List<CadastroMaterialDTO>> SelectMaterial(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        [OperationContract]
        Retorno<CadastroMaterialDTO> SelectMaterialPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno<List<MaterialDTO>> SelectMaterialPorIdEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarMaterial(int Id);

        [OperationContract]
        Retorno AtivarDesativarMaterialImagem(int Id);

        /// <summary>
        /// The file toggle takes IdMidia, while the material and image toggles above take Id.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarMaterialArquivo(int IdMidia);

        [OperationContract]
        Retorno InsertUpdateMaterial(CadastroMaterialDTO Material);

        /// <summary>
        /// aprovar and motivo travel together, so one operation covers both approval and rejection.
        /// motivo is a string and may arrive null.
        /// </summary>
        [OperationContract]
        Retorno AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo);

        [OperationContract]
        Retorno<List<CategoriaMaterialDTO>> SelectCategoriaMaterial(int IdEmpresa);

        #endregion

        #region "Cronograma"
        
        [OperationContract]
        Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronograma(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        /// <summary>
        /// Same parameters as SelectFacilitiesCronograma, but returns a DataSet instead of a typed
        /// list.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectFacilitiesCronogramaCadastroExtrair(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        [OperationContract]
        Retorno<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarFacilitiesCronograma(int Id);

        /// <summary>
        /// Only the id and the new Justificativa text are sent.
        /// </summary>
        [OperationContract]
        Retorno AtualizaJustificativa(int Id, string Justificativa);

        [OperationContract]
        Retorno InsertUpdateFacilitiesCronograma(FacilitiesCronogramaDTO facilitiesCronograma);

        /// <summary>
        /// SelectAgendaCronograma returns a typed list, and SelectAgendaRoteiroCronograma returns a
        /// DataSet keyed by company as well.
        /// </summary>
        [OperationContract]
        Retorno<List<AgendaCronogramaDTO>> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectAgendaRoteiroCronograma(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectTarefasAtivas(Int32 IdEmpresa, Int32 IdUsuario, string CampoBusca, int idCronograma);

        /// <summary>
        /// HorarioInicio and HorarioTermino are strings, not DateTime, so the contract does not
        /// check their format. Ordem is a plain int and Desvio a bool.
        /// </summary>
        [OperationContract]
        Retorno SalvarAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, string HorarioInicio, string HorarioTermino, bool Desvio);

        [OperationContract]
        Retorno DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda);

        [OperationContract]
        Retorno EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, string HorarioInicio, string HorarioTermino);

        /// <summary>
        /// DataCopiar is one date string and ListaDataCopia a single string holding the target
        /// dates. Its separator and date format are defined by the implementation.
        /// </summary>
        [OperationContract]
        Retorno CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia);

        /// <summary>
        /// The Dia, Semana and Mes deletes take the same user and date string. Only the operation
        /// name sets how much is removed.
        /// </summary>
        [OperationContract]
        Retorno DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar);

        [OperationContract]
        Retorno DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar);

        [OperationContract]
        Retorno DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar);

        #endregion

        #region "Cronograma Tarefas"
                
        [OperationContract]
        Retorno<FacilitiesCronogramaTarefasDTO> SelectFacilitiesCronogramaTarefasPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarFacilitiesCronogramaTarefas(int Id);

        [OperationContract]
        Retorno InsertUpdateFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas);

        /// <summary>
        /// TransferirFacilitiesCronogramaTarefas takes the same DTO as
        /// InsertUpdateFacilitiesCronogramaTarefas.
        /// </summary>
        [OperationContract]
        Retorno TransferirFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas);

        #endregion

        /// <summary>
        /// These EPI, roteiro and external-form operations sit in the Servicos FACi region but
        /// outside its sub-regions.
        /// </summary>
        [OperationContract]
        Retorno<List<EstoqueEPIDTO>> SelectUsuarioEPI(int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarEstoqueEPI(int Id);

        [OperationContract]
        Retorno InsertEPI(EstoqueEPIDTO estoqueEPIDTO);

        [OperationContract]
        Retorno InsertRoteiro(RoteiroDTO roteiro);

        [OperationContract]
        Retorno AtivarDesativarRoteiro(int idRoteiro);

        [OperationContract]
        Retorno<DataSet> SelectRoteiro(int IdUsuario);

        /// <summary>
        /// Client ids and weekday ids are int arrays, with a bool Ativo filter.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo);

        /// <summary>
        /// Tag is a string key, sent with the company id and the int TipoCronograma.
        /// </summary>
        [OperationContract]
        Retorno<FormularioExternoDTO> SelectFormularioExterno(int IdEmpresa, string Tag, int TipoCronograma);

        /// <summary>
        /// Takes RespostaFacilitiesCronogramaTarefasDTO, not the FacilitiesCronogramaDTO that
        /// InsertUpdateFacilitiesCronograma takes.
        /// </summary>
        [OperationContract]
        Retorno InsertFacilitiesCronograma(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas);

        #region "Documento Assinatura"
        
        [OperationContract]
        Retorno<DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorId(Int32 Id);

        /// <summary>
        /// SelectDocumentoAssinatura and SelectDocumentoAssinaturaExtrair take identical parameters
        /// and both return a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectDocumentoAssinatura(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectDocumentoAssinaturaExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarDocumentoAssinatura(int Id);

        [OperationContract]
        Retorno InsertUpdateDocumentoAssinatura(DocumentoAssinaturaDTO documentoAssinatura);

        #endregion

        #endregion

        /// <summary>
        /// Parameterless and outside any region.
        /// </summary>
        [OperationContract]
        Retorno<List<MesesAnoDTO>> SelectMesesAno();

        #region "Funcionalidade Indicadores"

        [OperationContract]
        Retorno InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem);

        /// <summary>
        /// Operation name InsertFormualrioEditavel is part of the wire contract as written, so
        /// callers must use it exactly.
        /// </summary>
        [OperationContract]
        Retorno InsertFormualrioEditavel(FormularioEditavelDTO formularioEditavel);

        [OperationContract]
        Retorno<DataSet> SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Interno is a bool sent with the form id.
        /// </summary>
        [OperationContract]
        Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno);

        [OperationContract]
        Retorno<FormularioEditavelDTO> SelectFormularioEditavelPorId(int IdFormularioEditavel);

        /// <summary>
        /// arquivo is a List&lt;string&gt;, so attachments travel as strings with the response list
        /// and the form DTO. IdTipoCargoUsuarioLogado sends the caller's cargo type.
        /// </summary>
        [OperationContract]
        Retorno UpdateRespostaEditavel(List<RespostaEditavelDTO> respostaEditavel, FormularioEditavelDTO formularioEditavel, int IdTipoCargoUsuarioLogado, List<string> arquivo);

        /// <summary>
        /// Batch form: a list of FormularioEditavelMassaDTO plus the acting IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno UpdateRespostaEditavelMassa(List<FormularioEditavelMassaDTO> listaRelatorios, int IdUsuario);

        /// <summary>
        /// Takes the form DTO and a string list of files, like UpdateRespostaEditavel, but with the
        /// acting IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno AlteraStatusRelatorio(FormularioEditavelDTO formularioEditavel, List<string> arquivo, int IdUsuario);
        
        [OperationContract]
        Retorno<List<ClienteEmailDTO>> SelectClienteEmail(Int32 IdCliente);
        
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<RelatorioFinalDTO> SelectRelatorioFinalPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarRelatorioFinal(int Id);

        /// <summary>
        /// Same DTO-plus-cargo-type-plus-files shape as UpdateRespostaEditavel.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateRelatorioFinal(RelatorioFinalDTO relatorioFinal, int IdTipoCargoUsuarioLogado, List<string> arquivo);

        /// <summary>
        /// SelectSolicitacaoExterna returns a DataSet, while SelectSolicitacaoExternaPDF returns a
        /// typed list for exactly the same filters.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPorId(Int32 Id);

        [OperationContract]
        Retorno<List<RetornoSolicitacaoExternaDTO>> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno InsertStatusSolicitacaoExterna(SolicitacaoExternaDTO solicitacaoExternaDTO);

        /// <summary>
        /// The GestaoPonto selects share one filter list: company, logged user, user and approver
        /// arrays, and a period.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Unlike the other GestaoPonto selects, this is keyed by one user and a period, with no
        /// company.
        /// </summary>
        [OperationContract]
        Retorno<List<RetornoGestaoPontoDTO>> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<GestaoPontoEspelhoPontoDTO>> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Sends the whole list of RetornoGestaoPontoDTO in one call.
        /// </summary>
        [OperationContract]
        Retorno UpdateGestaoPonto(List<RetornoGestaoPontoDTO> retornoGestaoPonto);

        [OperationContract]
        Retorno<List<TipoUsuarioAfastamentoDTO>> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno<ContatoISDTO> SelectContatoISPorId(Int32 Id);

        /// <summary>
        /// Contato IS search and extract take identical parameters.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectContatoIS(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectContatoISExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarContatoIS(int Id);

        [OperationContract]
        Retorno InsertUpdateContatoIS(ContatoISDTO contatoIS);
        
        [OperationContract]
        Retorno<List<TipoCargoISDTO>> SelectTipoCargoIS(Int32 IdEmpresa);

        [OperationContract]
        Retorno<UsuarioClienteCadastroDTO> SelectUsuarioClientePorId(Int32 Id);

        /// <summary>
        /// IdUsuarios and IdCliente are both arrays, and Status is a single bool.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectUsuarioClienteCadastro(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status);

        [OperationContract]
        Retorno<DataSet> SelectUsuarioClienteExtrair(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status);

        [OperationContract]
        Retorno AtivarDesativarUsuarioCliente(int Id);

        [OperationContract]
        Retorno InsertUpdateUsuarioCliente(UsuarioClienteCadastroDTO usuarioCliente);

        /// <summary>
        /// Looks a client up by the string Codigo, whereas SelectClientePorCodigoId takes an int
        /// Id.
        /// </summary>
        [OperationContract]
        Retorno<ClienteDTO> SelectClientePorCodigoIS(int IdEmpresa, string Codigo);

        [OperationContract]
        Retorno<ClienteDTO> SelectClientePorCodigoId(int IdEmpresa, int Id);

        [OperationContract]
        Retorno<List<FormularioDTO>> SelectFormulario(int IdUsuario);

        [OperationContract]
        Retorno<List<QuestionarioDTO>> SelectQuestionarioPorFormulario(int IdUsuario, int IdFormulario);



        [OperationContract]
        Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorFormulario(int IdUsuario, int IdFormulario);

        /// <summary>
        /// Same reply type as the per-form hierarchy lookup, but keyed by questionnaire.
        /// </summary>
        [OperationContract]
        Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorQuestionario(int IdUsuario, int IdQuestionario);

        [OperationContract]
        Retorno<QuestionarioDTO> SelectQuestionarioPorId(int IdQuestionario);

        /// <summary>
        /// Needs user, company and client ids.
        /// </summary>
        [OperationContract]
        Retorno<List<ContatoISDTO>> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente);

        #endregion

        #region "Produto Foco"

        /// <summary>
        /// InsertAvaliacao and UpdateAvaliacao both take AvaliacaoWebDTO.
        /// </summary>
        [OperationContract]
        Retorno InsertAvaliacao(AvaliacaoWebDTO avaliacao);

        [OperationContract]
        Retorno UpdateAvaliacao(AvaliacaoWebDTO avaliacao);


        #endregion

        #region "Pesquisa Online"

        /// <summary>
        /// IdAvaliacaoBusca is a string, unlike the other id filters, which are Int32 arrays.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino, string IdAvaliacaoBusca);

        [OperationContract]
        Retorno<List<AvaliacaoPesquisaOnlineDTO>> SelectAvaliacaoPesquisaOnline(int IdAvaliacao);

        [OperationContract]
        Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao);
        
        /// <summary>
        /// Batch approval: a list of AvaliacaoAprovacaoMassaDTO plus the acting IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno UpdatePesquisaOnlineAprovacaoMassa(List<AvaliacaoAprovacaoMassaDTO> listaRelatorios, int IdUsuario);

        #endregion

        #region "Meta Matinal"

        [OperationContract]
        Retorno<MetaMatinalDTO> SelectMetaMatinalPorId(Int32 Id);

        /// <summary>
        /// SelectMetaMatinalCadastro and SelectMetaMatinalExtrair take identical filters.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectMetaMatinalCadastro(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status);

        [OperationContract]
        Retorno<DataSet> SelectMetaMatinalExtrair(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status);

        [OperationContract]
        Retorno AtivarDesativarMetaMatinal(int Id);

        [OperationContract]
        Retorno InsertUpdateMetaMatinal(MetaMatinalDTO metaMatinal);

        #endregion



        /// <summary>
        /// TipoCronograma is sent as a plain int with company and user.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficoCronogramaFormularioDTO>> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, int TipoCronograma);

        [OperationContract]
        Retorno<List<LocalizacaoFacilitiesDTO>> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities);

        /// <summary>
        /// SalvarLocalizacaoFacilities and SalvarAmbienteLocalizacaoFacilities pass the company id
        /// beside the DTO.
        /// </summary>
        [OperationContract]
        Retorno SalvarLocalizacaoFacilities(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities);
        
        [OperationContract]
        Retorno SalvarAmbienteLocalizacaoFacilities(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities);

        #region "Acompanhamento Diário de Pedidos"

        /// <summary>
        /// EnumTipoStatusPedido travels as an enum. DataContractSerializer sends enum members by
        /// name, so a value not declared in the enum fails serialization.
        /// </summary>
        [OperationContract]
        Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus);

        /// <summary>
        /// Same filters as SelectAcompanhamentoDiarioPedido, without the status enum.
        /// </summary>
        [OperationContract]
        Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same filters again, returning graph DTOs.
        /// </summary>
        [OperationContract]
        Retorno<List<AcompanhamentoDiarioGraficoDTO>> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Dashboard coverage uses the same regional, filial, cargo and user arrays with a period.
        /// </summary>
        [OperationContract]
        Retorno<List<CoberturaDTO>> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);


        /// <summary>
        /// Same filter list plus the status enum, returning a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioVendas(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus);

        #endregion

        #region "Metas"



        #endregion
    }


    [ErrorBehavior(typeof(OperationErrorHandlerBehavior))]
    [JSONPBehavior(callbackParameter = "jsoncallback")]
    [AllowedDomains(domains = new string[] { "*" }, allowAllHeaders = true)]
    [ServiceBehavior(MaxItemsInObjectGraph = int.MaxValue)]
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        #region "Global"

        // Forwards all four arguments to GlobalBusiness.AfastarUsuario and returns its
        // Retorno<Boolean> unchanged. DataInicio and DataTermino are nullable here.
        public Retorno<Boolean> AfastarUsuario(int IdUsuario, DateTime? DataInicio, DateTime? DataTermino, int IdTipoStatus)
        {
            return new GlobalBusiness().AfastarUsuario(IdUsuario, DataInicio, DataTermino, IdTipoStatus);
        }
        #endregion
        #region "Formulários"

        // Reads only formulario.Id and reuses SelectFormularioUpdate, so the result equals
        // SelectFormularioUpdate(formulario.Id). A null formulario throws NullReferenceException,
        // which reaches the error handler registered through ErrorBehavior.
        public Retorno<FormularioCadastroDTO> SelectFormularioPorId(FormularioCadastroDTO formulario)
        {
            return new FormularioBusiness().SelectFormularioUpdate(formulario.Id);
        }
        #endregion

    }
}
