/*
 * Declares the HTTP contract through which clients post data to the server. Every operation is a
 * WCF web operation reached by POST at a path equal to its method name, and each returns a raw
 * Stream whose bytes the implementing class produces. Two request shapes recur. Most operations
 * use the default bare body style with a JSON request format, so the whole request body is
 * deserialized into one DTO type from the imported QualeMex namespaces. The rest use the wrapped
 * style, where the body is a single JSON object whose members are matched to the parameters by
 * name. The interface holds no state, and nothing in it enforces an order between calls.
 */
using QualeMex.AvaliacaoImovels;
using QualeMex.Avaliacoes;
using QualeMex.DocumentoAssinaturas;
using QualeMex.EPIs;
using QualeMex.Facilities;
using QualeMex.Global;
using QualeMex.Metas;
using QualeMex.RelogioPontos;
using QualeMex.ServicosFacilities;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Sports;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using QualeMex.Atividades;
using QualeMex.Clientes;
using QualeMex.Estoque;
using QualeMex.Leads;
using QualeMex.Pedidos;
using QualeMex.PontoEletronico;
using QualeMex.QuizInterativo;
using QualeMex.Roteirizacao;
using QualeMex.Treinamento;
using QualeMex.ValidacaoFacial;
using QualeMex.Versao;

namespace BririRex.App.Envio
{
    /// <summary>
    /// The attributes on this interface, not on the implementing class, define each route, verb and
    /// format. Editing a UriTemplate here therefore changes the URL clients must call, and a method
    /// declared without OperationContract would not be exposed as an operation at all.
    /// </summary>
    [ServiceContract]
    public interface IServiceAppEnvio
    {
        /// <summary>
        /// BodyStyle is not set, so the default bare style applies. Bare style allows only one body
        /// parameter, so the JSON body must be the PesquisaOnlineDTO object itself, with no outer
        /// member named after the parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertPesquisaOnline",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPesquisaOnline(PesquisaOnlineDTO avaliacao);

        /// <summary>
        /// ResponseFormat Json does not serialize a Stream return value. The stream's bytes are
        /// sent as they are, so the JSON a client receives from this and every other operation is
        /// whatever the implementation writes into the stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacao(AvaliacaoDTO avaliacao);

        /// <summary>
        /// The image data travels inside the JSON body of the DTO. The whole request therefore
        /// counts against the endpoint binding's maximum received message size.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacaoImagem",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacaoImagem(AvaliacaoImagemDTO avaliacaoImagem);

        /// <summary>
        /// Like the other bare routes, the request is the ValidacaoFacialDTO serialized as JSON.
        /// The path segment matches the method name exactly.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertImagemValidacaoFacial",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertImagemValidacaoFacial(ValidacaoFacialDTO validacaoFacial);

        /// <summary>
        /// Wrapped style lets several plain parameters share one body. The request is a JSON object
        /// such as {"IdUsuario": 12, "ImagemBase64": "..."}, whose member names must match these
        /// parameter names as spelled. Renaming a parameter therefore changes the key clients have
        /// to send.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertImagePerfil",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertImagePerfil(int IdUsuario, string ImagemBase64);

        /// <summary>
        /// The justification and its images use separate routes: this one and
        /// InsertAgendaJustificativaImagem below. Each has its own DTO type, and each is posted as
        /// a separate request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAgendaJustificativa",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAgendaJustificativa(AgendaJustificativaDTO agendaJustificativa);

        /// <summary>
        /// Takes an AgendaJustificativaImagemDTO as a bare JSON body. It is independent of the
        /// justification route above as far as this contract goes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
           UriTemplate = "InsertAgendaJustificativaImagem",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAgendaJustificativaImagem(AgendaJustificativaImagemDTO agendaJustificativaImagem);

        /// <summary>
        /// Still a POST with a bare JSON body, here of type AgendaJustificativaAprovarAppDTO, even
        /// though the path does not start with Insert.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
           UriTemplate = "AprovarJustificativa",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Stream AprovarJustificativa(AgendaJustificativaAprovarAppDTO agendaJustificativaAprovarApp);

        /// <summary>
        /// This is the only operation that wraps a single DTO. With the wrapped style, the body
        /// must be {"quizInterativo": {...}}, with the DTO nested under the parameter name, rather
        /// than the bare DTO accepted by the other DTO routes. Changing the parameter name changes
        /// that key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertQuizInterativo",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertQuizInterativo(QuizInterativoDTO quizInterativo);

        /// <summary>
        /// In bare style the parameter name plays no part in the request, so the capitalised
        /// LocalizacaoUsuario could be renamed without affecting clients. This is not true of the
        /// wrapped operations.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertLocalizacaoUsuario",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertLocalizacaoUsuario(RetornoLocalizacaoUsuarioDTO LocalizacaoUsuario);

        /// <summary>
        /// Receives a SincronismoDTO as the entire JSON body. As with all operations here, the
        /// response is the raw stream produced by the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertSincronismo",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertSincronismo(SincronismoDTO Sincronismo);

        /// <summary>
        /// InsertDeslocamentoAprovacao accepts this same DeslocamentoRequisicaoDTO type. The two
        /// operations are told apart only by their paths, so a client posting to the wrong one
        /// sends a payload that still deserializes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertDeslocamento",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertDeslocamento(DeslocamentoRequisicaoDTO deslocamento);

        /// <summary>
        /// Takes an OcorrenciaPontoEletronicoDTO from the PontoEletronico namespace as a bare JSON
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertOcorrenciaPontoEletronico",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertOcorrenciaPontoEletronico(OcorrenciaPontoEletronicoDTO ocorrenciaPontoEletronico);

        /// <summary>
        /// Route answers are posted with a RotaRespostaDTO body. Images and justifications for
        /// routes go through the separate InsertRotaImagemResposta and InsertRotaJustificativa
        /// operations.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRotaResposta",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRotaResposta(RotaRespostaDTO rotaResposta);

        /// <summary>
        /// The DTO type here is ClienteRequisicaoDTO, while AlterarClienteApp below uses
        /// ClienteAlterarRequisicaoDTO. Clients must build the body that matches the route they
        /// call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertClienteProspeccao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertClienteProspeccao(ClienteRequisicaoDTO clienteProspeccaoRequisicao);

        /// <summary>
        /// Takes a PedidoRequisicaoDTO. UpdatePedido uses a different type,
        /// PedidoUpdateRequisicaoDTO, so the insert and update bodies are not interchangeable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertPedido",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPedido(PedidoRequisicaoDTO pedido);

        /// <summary>
        /// Bare JSON body of type PedidoUpdateRequisicaoDTO. Status changes have their own wrapped
        /// route just below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "UpdatePedido",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream UpdatePedido(PedidoUpdateRequisicaoDTO pedido);

        /// <summary>
        /// Five values arrive in one wrapped object, for example {"IdPedido": 40, "IdUsuario": 7,
        /// "IdCargo": 2, "IdTipoStatus": 3, "Justificativa": "..."}. Each member is matched to its
        /// parameter by name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "UpdateStatusPedido",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateStatusPedido(int IdPedido, int IdUsuario, int IdCargo, int IdTipoStatus, string Justificativa);

        /// <summary>
        /// Carries only three ids in a wrapped object, for example {"IdEmpresa": 1, "IdUsuario": 7,
        /// "IdCliente": 90}. No other value is present in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "UpdateTipoPagamento",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateTipoPagamento(int IdEmpresa, int IdUsuario, int IdCliente);

        /// <summary>
        /// Takes a LogisticaDTO as the whole JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertLogistica",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertLogistica(LogisticaDTO logistica);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "AlterarClienteApp",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream AlterarClienteApp(ClienteAlterarRequisicaoDTO cliente);

        /// <summary>
        /// Tickets use three routes: this one for the ChamadoDTO, then InsertChamadoHistorico and
        /// InsertChamadoAnexo. Each is a separate bare-body POST with its own DTO type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertChamado",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertChamado(ChamadoDTO chamado);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertChamadoHistorico",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertChamadoHistorico(ChamadoHistoricoDTO chamadoHistorico);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertChamadoAnexo",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertChamadoAnexo(ChamadoAnexoDTO chamadoAnexo);

        /// <summary>
        /// The body type is AgendaUsuarioAppDTO, distinct from the justification DTOs used by the
        /// agenda routes above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAgendaUsuario",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAgendaUsuario(AgendaUsuarioAppDTO agendaUsuario);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertHistoricoChamadas",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertHistoricoChamadas(HistoricoChamadasDTO historicoChamadas);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertProcesso",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertProcesso(ProcessoDTO processo);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAtendimento",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAtendimento(AtendimentoDTO atendimento);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAtividadeImagem",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAtividadeImagem(AtividadeImagemDTO atividadeImagem);

        /// <summary>
        /// Shares DeslocamentoRequisicaoDTO with InsertDeslocamento, so only the path distinguishes
        /// the two.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertDeslocamentoAprovacao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertDeslocamentoAprovacao(DeslocamentoRequisicaoDTO deslocamento);

        /// <summary>
        /// Takes a ControleHoraUsuarioAtividadeDTO as a bare JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertControleHoraUsuarioAtividade",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertControleHoraUsuarioAtividade(ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertSolicitaUsuarioProcesso",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertSolicitaUsuarioProcesso(SolicitaUsuarioProcessoDTO solicitaUsuarioProcesso);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertHumor",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertHumor(HumorDTO humor);

        /// <summary>
        /// Likes and views go through two separate routes, this one and InsertNoticiaVisualizacao,
        /// each with its own small DTO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertNoticiaLike",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertNoticiaLike(NoticiaLikeDTO noticiaLike);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertNoticiaVisualizacao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertNoticiaVisualizacao(NoticiaVisualizacaoDTO noticiaVisualizacao);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRotaImagemResposta",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRotaImagemResposta(RotaImagemRespostaDTO rotaImagemResposta);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRotaJustificativa",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRotaJustificativa(RotaJustificativaDTO rotaJustificativa);

        /// <summary>
        /// A lead is created here from a LeadDTO. Its phase, products of interest, history and
        /// files are changed through the separate lead routes that follow.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertLead",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertLead(LeadDTO lead);

        /// <summary>
        /// Wrapped body of three ints, for example {"IdUsuario": 7, "IdLead": 15, "IdTipoFaseLead":
        /// 2}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "UpdateFaseLead",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateFaseLead(int IdUsuario, int IdLead, int IdTipoFaseLead);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertLeadProdutoInteresse",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertHistoricoLead",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertHistoricoLead(HistoricoLeadDTO historioLead);

        /// <summary>
        /// Removal is also exposed as POST rather than an HTTP DELETE. Clients call it like the
        /// other routes, with a wrapped body of two ids such as {"IdLeadProdutoInteresse": 31,
        /// "IdUsuario": 7}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "RemoveLeadProdutoInteresse",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario);

        /// <summary>
        /// Latitude and Longitude are read from JSON numbers into doubles, and GPS from a JSON true
        /// or false. All six members are matched by name within the wrapped object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "UpdateHistoricoLead",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS);

        /// <summary>
        /// NovoLead has a C# default of false, which is also the default value of bool. A request
        /// that leaves NovoLead out of the wrapped object therefore ends up with false either way.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "SendNotificacao",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream SendNotificacao(int IdUsuario, int IdEmpresa, bool NovoLead = false);

        /// <summary>
        /// Takes a PlanoAcaoDTO as the entire JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertPlanoAcao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPlanoAcao(PlanoAcaoDTO planoAcao);

        /// <summary>
        /// Course step progress is posted as a ProgressoEtapaModuloCursoDTO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertProgressoEtapaModuloCurso",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertProgressoEtapaModuloCurso(ProgressoEtapaModuloCursoDTO progressoEtapaModuloCurso);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertChamada",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertChamada(ChamadaDTO chamada);

        /// <summary>
        /// A single route covers both insert and update, as the path says. It takes one
        /// CheckFuncionalidadeDTO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertUpdateCheckFuncionalidade",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertUpdateCheckFuncionalidade(CheckFuncionalidadeDTO CheckFuncionalidade);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacaoPerformance",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacaoPerformance(AvaliacaoPerformanceDTO avaliacao);

        /// <summary>
        /// The old password, the new one and its confirmation travel as three separate strings in
        /// the wrapped body. This contract itself does not compare them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "AlterarSenhaUsuario",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao);

        /// <summary>
        /// Lead files and product-lead files have separate routes and separate DTO types:
        /// LeadArquivoDTO here and ProdutoLeadArquivoDTO next.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertLeadArquivo",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertLeadArquivo(LeadArquivoDTO leadArquivo);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertProdutoLeadArquivo",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertProdutoLeadArquivo(ProdutoLeadArquivoDTO produtoLeadArquivo);

        /// <summary>
        /// Takes a SolicitacaoMaterialRequisicaoDTO from the SolicitacaoMaterials namespace.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertSolicitacaoMaterial",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertSolicitacaoMaterial(SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial);

        /// <summary>
        /// The facilities evaluation and its questionnaire images are posted separately, through
        /// this route and the one below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacaoFacilities",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacaoFacilities(AvaliacaoFacilitiesDTO avaliacaoFacilities);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacaoFacilitiesQuestionarioImagem",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacaoFacilitiesQuestionarioImagem(AvaliacaoFacilitiesQuestionarioImagemDTO avaliacaoFacilitiesQuestionarioImagem);

        /// <summary>
        /// Acceptance of terms arrives as an AceiteTermosDTO body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAceiteTermos",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAceiteTermos(AceiteTermosDTO aceiteTermos);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRespostaMidiaEPI",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRespostaMidiaEPI(RespostaMidiaEPIDTO respostaMidiaEPI);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertImagemFuncionalidadeIndicador",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem);

        /// <summary>
        /// Time clock entries come in as a RelogioPontoDTO from the RelogioPontos namespace.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRelogioPonto",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRelogioPonto(RelogioPontoDTO relogioPonto);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertRespostaFacilitiesCronogramaTarefas",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRespostaFacilitiesCronogramaTarefas(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas);

        /// <summary>
        /// Two signature routes sit side by side. This one takes DocumentoAssinaturaDTO, and the
        /// next takes DocumentoAssinaturaSportsDTO from the Sports namespace, so each path expects
        /// its own body shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAssinaturaDocumento",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAssinaturaDocumento(DocumentoAssinaturaDTO documentoAssinatura);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAssinaturaDocumentoSports",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAssinaturaDocumentoSports(DocumentoAssinaturaSportsDTO documentoAssinatura);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertMetaMatinal",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertMetaMatinal(MetaMatinalDTO metaMatinal);

        /// <summary>
        /// Although it verifies rather than inserts, this is still a POST with a bare JSON DTO
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "VerificaProdutoBonificacao",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream VerificaProdutoBonificacao(VerificaProdutoBonificacaoDTO verificaProdutoBonificacao);

        /// <summary>
        /// Verba and VerbaDiaria each have an insert route with its own DTO type: VerbaDTO here and
        /// VerbaDiariaDTO next.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertVerba",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertVerba(VerbaDTO verba);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertVerbaDiaria",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertVerbaDiaria(VerbaDiariaDTO verbaDiaria);

        /// <summary>
        /// The parameter type is UpdateVerbaDiariaDTO, the same type AtualizaVerbaDiaria accepts
        /// below. The two operations differ only by path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "AtualizaVerba",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream AtualizaVerba(UpdateVerbaDiariaDTO verba);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "AtualizaVerbaDiaria",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream AtualizaVerbaDiaria(UpdateVerbaDiariaDTO verbaDiaria);

        /// <summary>
        /// Takes an AvaliacaoImovelDTO. The PDF and the signature for a property evaluation are
        /// handled by the two routes that follow.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAvaliacaoImovel",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAvaliacaoImovel(AvaliacaoImovelDTO avaliacaoImovel);

        /// <summary>
        /// Takes three ids in a wrapped object, for example {"IdAvaliacaoImovel": 5, "IdEmpresa":
        /// 1, "IdUsuario": 7}. Because the return type is Stream, what the client receives is
        /// whatever the implementation writes, not something set by the ResponseFormat attribute.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "GeraPDFAvaliacaoImovel",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json)]
        Stream GeraPDFAvaliacaoImovel(int IdAvaliacaoImovel, int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes an AvaliacaoImovelAssinaturaDTO as a bare JSON body and is the last operation in
        /// the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "InsertAssinaturaAvaliacaoImovel",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAssinaturaAvaliacaoImovel(AvaliacaoImovelAssinaturaDTO avaliacaoImovelAssinatura);
    }
}
