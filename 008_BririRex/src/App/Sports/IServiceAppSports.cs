/*
 * Declares the WCF REST contract the sports mobile app calls, mapping each operation to a URI as
 * either an HTTP GET that takes its arguments from the query string or a POST that takes them from
 * the body. Every operation returns a Stream, so WCF sends the bytes the implementation produces
 * as the response body instead of serializing an object. The interface holds no state and needs no
 * call order, because each operation is an independent request.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using QualeMex.Treinamento;
using QualeMex.Feed;
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Global;
using QualeMex.Sports;
namespace BririRex.App.Sports
{
    /// <summary>
    /// Marks the interface as a WCF contract, and only members with OperationContract are exposed.
    /// Each operation's URI comes from its UriTemplate, not its method name.
    /// </summary>
    [ServiceContract]
    public interface IServiceAppSports
    {
        #region Métodos get

        /// <summary>
        /// Each {name} in a UriTemplate must match a method parameter by name. WCF checks this when
        /// the service opens, so renaming a parameter without updating the template stops the
        /// contract from loading. Here login and senha arrive as raw query-string text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLoginApp?login={login}&senha={senha}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLoginApp(string login, string senha);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTabAvaliacaoAluno?IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTabAvaliacaoAluno(int IdAluno);

        /// <summary>
        /// WCF converts integer query values such as IdEmpresa before the call, and text that is
        /// not a valid int, such as IdUsuario=abc, fails the request before the method runs. An
        /// omitted query value arrives as the type's default, so a missing IdUsuario reaches the
        /// method as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAgendaAlunoSportsApp?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAgendaAlunoSportsApp(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectCurso?IdEmpresa={IdEmpresa}&IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCurso(int IdEmpresa, int IdAluno);

        [OperationContract]
        [WebGet(UriTemplate = "SelectEtapaModuloCurso?IdCurso={IdCurso}&IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEtapaModuloCurso(int IdCurso, int IdAluno);

        [OperationContract]
        [WebGet(UriTemplate = "SelectEtapaModuloCursoGabarito?IdEtapaModuloCurso={IdEtapaModuloCurso}&IdAluno={IdAluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEtapaModuloCursoGabarito(int IdEtapaModuloCurso, int IdAluno);

        [OperationContract]
        [WebGet(UriTemplate = "SelectQuestionario?IdFormulario={IdFormulario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectQuestionario(int IdFormulario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFeed?IdAluno={IdAluno}&IdUsuarioLogado={IdUsuarioLogado}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFeed(int IdAluno, int IdUsuarioLogado, int ProximoRegistro);

        [OperationContract]
        [WebGet(UriTemplate = "SelectFeedComentario?IdFeed={IdFeed}&IdUsuarioLogado={IdUsuarioLogado}&ProximoRegistro={ProximoRegistro}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectFeedComentario(int IdFeed, int IdUsuarioLogado, int ProximoRegistro);

        /// <summary>
        /// With RequestFormat Json and the default bare body style, a POST takes exactly one
        /// parameter, so the request body is the ProgressoEtapaModuloCursoDTO itself and is not
        /// wrapped in a member named after the parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertProgressoEtapaModuloCurso", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertProgressoEtapaModuloCurso(ProgressoEtapaModuloCursoDTO progressoEtapaModuloCurso);

        /// <summary>
        /// Wrapped body style lets this POST take two parameters, with the body holding one member
        /// per parameter, such as IdAluno and ImagemBase64. Bare style accepts only a single body
        /// parameter, and the contract would fail to load.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateImagemPerfilAluno", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateImagemPerfilAluno(int IdAluno, string ImagemBase64);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateImagemPerfilResponsavel", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateImagemPerfilResponsavel(int IdResponsavel, string ImagemBase64);

        /// <summary>
        /// The three password strings arrive as separate wrapped-body members. The contract does
        /// not relate SenhaNova to SenhaConfirmacao, so any comparison between them belongs to the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AlterarSenhaAluno", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        Stream AlterarSenhaAluno(int IdAluno, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AlterarSenhaResponsavel", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        Stream AlterarSenhaResponsavel(int IdResponsavel, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao);       

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFeedComentario", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFeedComentario(FeedComentarioDTO feedComentario);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFeedCurtida", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFeedCurtida(FeedCurtidaDTO feedCurtida);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertMetodologiaLeitura", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertMetodologiaLeitura(MetodologiaLeituraDTO metodologiaLeitura);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CriarBoleto", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CriarBoleto(DadosBoletoDTO boleto);

        /// <summary>
        /// Unlike the other lookups, Id is a string here, so WCF passes the query text through
        /// without numeric conversion.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ObterBoletoPorId?Id={Id}", ResponseFormat = WebMessageFormat.Json)]
        Stream ObterBoletoPorId(string Id);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CancelarBoletoPorId", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CancelarBoletoPorId(CancelamentoBoletoBS2DTO cancelamentoBoleto);

        /// <summary>
        /// WCF's query-string converter parses DateTime values such as Data, and a value it cannot
        /// parse fails the request. Clients must therefore send a format that converter accepts.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectPlanoAulaAluno?IdEmpresa={IdEmpresa}&IdAluno={IdAluno}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPlanoAulaAluno(int IdEmpresa, int IdAluno, DateTime Data);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertAceiteTermosSports", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAceiteTermosSports(AceiteTermosSportsDTO AceiteTermosSports);

        /// <summary>
        /// Three parameters come from one wrapped POST body, so Wrapped style is required here too,
        /// and Aluno must be sent as a boolean value in that body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ResetarSenha", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        Stream ResetarSenha(int IdEmpresa, string Login, bool Aluno);

        [OperationContract]
        [WebGet(UriTemplate = "SelectParentesco?IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectParentesco(int IdEmpresa);

        [OperationContract]
        [WebGet(UriTemplate = "SelectLiga", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLiga();

        [OperationContract]
        [WebGet(UriTemplate = "SelectClubePorId?Id={Id}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClubePorId(int Id);

        [OperationContract]
        [WebGet(UriTemplate = "SelectClubePorIdLiga?IdLiga={IdLiga}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectClubePorIdLiga(int IdLiga);

        [OperationContract]
        [WebGet(UriTemplate = "SelectPerfilAlunoResponsavel?Id={Id}&Aluno={Aluno}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectPerfilAlunoResponsavel(int Id, bool Aluno);        

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdatePerfilAlunoResponsavel", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdatePerfilAlunoResponsavel(CadastroAlunoResponsavelDTO CadastroAlunoResponsavel);

        [OperationContract]
        [WebGet(UriTemplate = "SelectTesteTacticUpPorIdTipoStatus?IdAluno={IdAluno}&IdTipoStatus={IdTipoStatus}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectTesteTacticUpPorIdTipoStatus(int IdAluno, int IdTipoStatus);

        /// <summary>
        /// Two bool flags sit beside the ids here. If they are left out of the query string they
        /// reach the method as false, so a client that omits Android is treated the same as one
        /// sending Android=false.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectCampanhaApp?IdEmpresa={IdEmpresa}&IdAluno={IdAluno}&Aluno={Aluno}&Android={Android}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectCampanhaApp(int IdEmpresa, int IdAluno, bool Aluno, bool Android);

        /// <summary>
        /// The date range is two independent DateTime values, and the contract does not require
        /// DataInicio to come before DataTermino.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectBoletosPorResponsavel?IdEmpresa={IdEmpresa}&IdResponsavel={IdResponsavel}&DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectBoletosPorResponsavel(int IdEmpresa, int IdResponsavel, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WCF binds these six query values to parameters by name, not by position, so reordering
        /// them in the URL does not change which parameter gets which value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectDocumentoAssinaturaPorAluno?IdEmpresa={IdEmpresa}&IdResponsavel={IdResponsavel}&IdTipoDocumentoAssinatura={IdTipoDocumentoAssinatura}&IdAluno={IdAluno}&DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectDocumentoAssinaturaPorAluno(int IdEmpresa, int IdResponsavel, int IdTipoDocumentoAssinatura, int IdAluno, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        [WebGet(UriTemplate = "SelectValorPorDominio?IdDominio={IdDominio}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectValorPorDominio(int IdDominio);

        [OperationContract]
        [WebGet(UriTemplate = "SelectEmpresaApp?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectEmpresaApp(int IdUsuario, int IdEmpresa);
        #endregion

    }
}
