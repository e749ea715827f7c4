using QualeMex.Roteirizacao;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace BririRex.Web.Roteirizacao
{
    /// <summary>
    /// WCF contract: every member marked OperationContract is exposed to clients, so renaming a
    /// method or a parameter changes the wire contract and breaks clients built against it.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebRoteirizacao
    {
        /// <summary>
        /// Retorna a melhor rota
        /// </summary>
        [OperationContract]
        Retorno<string> SelectMelhorRota();
        /// <summary>
        /// Preenche GridView do monitoramento com os dados das rotas do usuário logado
        /// </summary>
        [OperationContract]
        Retorno<List<RoteirizacaoDTO>> SelectMonitoramento(int idEmpresa, int idTipoCargo);
        /// <summary>
        /// Select que retorna todas as rotas com as atribuições feita pelo usuário logado no monitoramento
        /// </summary>
        [OperationContract]
        Retorno<List<RoteirizacaoDTO>> SelectMonitoramentoRotas(int idUsuario, int idEmpresa);
        /// <summary>
        /// Seleciona os dados de uma rota
        /// </summary>
        [OperationContract]
        Retorno<List<RotaDTO>> SelectRotas(int idEmpresa);
        /// <summary>
        /// Retorna as rotas de uma empresa
        /// </summary>
        [OperationContract]
        Retorno<List<RotaDTO>> SelectRotasEmpresa(int idEmpresa);
        /// <summary>
        /// Returns an untyped DataSet, so callers depend on the table and column names the
        /// implementation produces rather than on a DTO.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectVincularRotaUsuario(int idRota);
        [OperationContract]
        Retorno InsertRotaUsuario(int IdUsuario, int IdRota);
        /// <summary>
        /// The bool passed with Id decides the new state of the link, so one operation both
        /// deactivates and reactivates it.
        /// </summary>
        [OperationContract]
        Retorno DesativarRotaUsuario(int Id, bool desativar);
    }
}
