using QualeMex.Integracao.Brasabex;
using ZenraVel.Retornos;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.Integracao.Brasabex
{
    /// <summary>
    /// Define um <see cref="IServiceIntegracao"/> que dispõe de funcionalidades para
    /// gerenciar dados de Pedidos (BRASABEX)
    /// </summary>
    [ServiceContract]
    public interface IServiceIntegracao
    {
        #region [Métodos Get]

        /// <summary>
        /// Autentica as credencias de acesso
        /// </summary>
        [OperationContract]
        Retorno<AutenticacaoBrasabexDTO> SelectAutenticacaoBrasabex();

        /// <summary>
        /// Busca pedidos externos e insere na base de dados
        /// </summary>
        [OperationContract]
        Retorno InsertPedidoBrasabex();

        /// <summary>
        /// GERENCIA os pedidos externos para gerar a VENDA na LANRIREL
        /// </summary>
        [OperationContract]
        void SelectIntegracaoBrasabex();


        #endregion
    }
}
