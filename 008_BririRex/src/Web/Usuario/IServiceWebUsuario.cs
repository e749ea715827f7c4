/*
 * Declares a WCF service contract that a web host implements and exposes; clients call its
 * operations by name through a generated proxy. Most operations return a Retorno or Retorno<T>
 * wrapper, and the typed form carries the payload back to the caller.
 */
using QualeMex.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.Web.Usuario
{
    /// <summary>
    /// Only interface members marked OperationContract become callable service operations; a method
    /// added here without that attribute is not exposed.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebUsuario
    {
        [OperationContract]
        Retorno<SelectLoginDTO> SelectLogin(string login, string senha);

        [OperationContract]
        Retorno<UsuarioDTO> SelectUsuario(int idUsuario);

        /// <summary>
        /// A DataSet result is serialized together with its schema, so clients receive tables whose
        /// columns are not fixed by this contract.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectUsuarioDetalhado(int idUsuario);

        [OperationContract]
        Retorno<List<UsuarioChatDTO>> SelectUsuarioChat(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<UsuarioDTO> SelectUsuarioPorCodigo(int IdEmpresa, int IdUsuario, string Codigo);

        [OperationContract]
        Retorno<SelectLoginWebDTO> SelectLoginWeb(string login, string senha);

        [OperationContract]
        Retorno<string> SelectUsuarioEmpresa(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectUsuarioPorEmpresa(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca);

        /// <summary>
        /// The array is serialized as a whole, and a null array and an empty array reach the
        /// service as different values.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuarioPorCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca, int[] Cliente);

        /// <summary>
        /// The non-generic Retorno carries only the outcome of the call, with no payload.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarUsuario(int idUsuario);

        /// <summary>
        /// The nullable last parameter lets the client leave that value unset as null.
        /// </summary>
        [OperationContract]
        Retorno SalvarAgendaUsuario(int IdUsuario, int IdCliente, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, int? idTipoLocalizacaoAgenda);

        [OperationContract]
        Retorno<int> InsertAgendaIntegracaoGoogle(int IdUsuario, int IdCliente, DateTime DataReferencia);

        [OperationContract]
        Retorno DesativarUsuarioClienteAgenda(int idUsuarioClienteAgenda);

        [OperationContract]
        Retorno ExcluirUsuarioClienteAgendaFixoDia(int idUsuarioClienteAgenda);

        [OperationContract]
        Retorno<List<EnderecoDTO>> SelectUsuarioEnderecoLatLong(int IdUsuario);

        [OperationContract]
        Retorno AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao);

        [OperationContract]
        Retorno ResetarSenhaPortal(int IdUsuario);

        [OperationContract]
        Retorno ResetarSenhaApp(string CPF);

        [OperationContract]
        Retorno InsertAceiteTermos(AceiteTermosDTO aceiteTermos);
    }
}
