using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
namespace MidaRel.API
{
    /// <summary>
    /// Read-only HTTP GET contract. Each operation takes the date range as query-string values that
    /// WCF parses into DateTime; a value it cannot parse is rejected before the service method
    /// runs. The Stream return type means ResponseFormat does not reformat the body that
    /// RetornoJsonApp has already serialised. Every operation has the same signature and template
    /// shape, so changing a parameter name means changing the UriTemplate placeholder to match, or
    /// the binding fails when the service opens.
    /// </summary>
    [ServiceContract]
    public interface IServiceIS
    {
        /// <summary>
        /// WSISSelectRelatorioRA
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioRA?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioRA(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectRelatorioCheckList
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioCheckList?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioCheckList(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectRelatorioAOR
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioAOR?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioAOR(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectRelatorioCOR
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioCOR?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioCOR(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectRelatorioRDP
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioRDP?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioRDP(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectRelatorioContatos
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectRelatorioContatos?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectRelatorioContatos(DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// WSISSelectAgendaAdvisor
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "SelectAgendaAdvisor?DataInicio={DataInicio}&DataTermino={DataTermino}", ResponseFormat = WebMessageFormat.Json)]
        Stream SelectAgendaAdvisor(DateTime DataInicio, DateTime DataTermino);
    }//Fim da interface
}
