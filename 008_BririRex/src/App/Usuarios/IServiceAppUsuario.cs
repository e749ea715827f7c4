/*
 * Declares the WCF REST contract for the user data the app reads. Every operation is an HTTP GET
 * whose arguments are bound by name from the query string, and each returns a Stream that WCF
 * sends as the raw response body. The operations are independent, with no shared state or required
 * order.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace BririRex.App.Usuarios
{

    [ServiceContract]
    public interface IServiceAppUsuario
    {

        #region Retornos

        /// <summary>
        /// Both login and senha are plain strings from the query string, which WCF passes
        /// unconverted, and an omitted one arrives as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLogin?login={login}&senha={senha}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLogin(string login, string senha);

        [OperationContract]
        [WebGet(UriTemplate = "SelectLoginUsuario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLoginUsuario(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuario?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuario(int IdUsuario);

        /// <summary>
        /// WCF converts DataAtualizacao to DateTime before the call, so a value it cannot parse
        /// fails the request and never reaches the method.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectLocalizacaoUsuario?IdUsuario={IdUsuario}&DataAtualizacao={DataAtualizacao}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectLocalizacaoUsuario(int IdUsuario, DateTime DataAtualizacao);

        [OperationContract]
        [WebGet(UriTemplate = "SelectSubordinados?IdSuperior={IdSuperior}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectSubordinados(int IdSuperior);

        /// <summary>
        /// Data is a string here, while SelectAgendaCalendario below takes a DateTime. This method
        /// therefore receives the raw query text and leaves any date parsing to the implementation,
        /// whereas the other rejects unparseable dates before it runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioClienteAgenda?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioClienteAgenda(int IdUsuario, string Data);

        [OperationContract]
        [WebGet(UriTemplate = "SelectAgendaCalendario?IdUsuario={IdUsuario}&Data={Data}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAgendaCalendario(int IdUsuario, DateTime Data);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioEstrutura?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioEstrutura(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectIndicadoresUsuarioLogado?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectIndicadoresUsuarioLogado(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectRankGame?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRankGame(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectExtratoPontuacaoGame?IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectExtratoPontuacaoGame(int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioChat?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioChat(int IdEmpresa, int IdUsuario);

        [OperationContract]
        [WebGet(UriTemplate = "SelectValidacaoFacial?IdEmpresa={IdEmpresa}&IdUsuario={IdUsuario}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectValidacaoFacial(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// The template lists IdUsuario before IdEmpresa, while SelectUsuarioChat and
        /// SelectValidacaoFacial list IdEmpresa first. WCF binds by name, so callers may send the
        /// two in any order.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SelectUsuarioPorId?IdUsuario={IdUsuario}&IdEmpresa={IdEmpresa}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectUsuarioPorId(int IdUsuario, int IdEmpresa);

        #endregion
    }

}
