using QualeMex.IntegracaoSports.BS2;
using ZenraVel.Retornos;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.IntegracaoSports.BS2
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
        /// Autentica as credencias de acesso
        /// </summary>
        [OperationContract]
        Retorno<RetornoAutenticacaoBS2DTO> SelectAutenticacaoBS2();

        /// <summary>
        /// Gera az vendas internas que precisam de boleto
        /// </summary>
        [OperationContract]
        Retorno<RetornoBoletoGeradoDTO> GerarBoletoBS2(string retornoVenda);

        /// <summary>
        /// Obtem os dados do boleto 
        /// </summary>
        [OperationContract]
        Retorno<ObterBoletoDTO> ObterBoletos(string numeroBoleto);

        /// <summary>
        /// Imprimi os boletos 
        /// </summary>
        [OperationContract]
        Retorno<byte[]> ImprimirBoletos(string numeroBoleto);


        #endregion
    }
}
