using ZenraVel.Retornos;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.IntegracaoSports.Asaas
{
    /// <summary>
    /// Define um <see cref="IServiceIntegracaoSports"/> que dispõe de funcionalidades para
    /// gerenciar dados de boletos
    /// </summary>
    [ServiceContract]
    public interface IServiceIntegracaoSports
    {
        #region [Métodos Get]

        /// <summary>
        /// Atualiza o status dos boletos gerados no ASAAS
        /// </summary>
        [OperationContract]
        Retorno AtualizaBoletoAsaas();

        #endregion
    }
}
