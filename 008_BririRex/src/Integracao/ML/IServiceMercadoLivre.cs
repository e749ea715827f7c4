using QualeMex.MercadoLivre;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.Integracao.ML
{
    /// <summary>
    /// Define um <see cref="IServiceMercadoLivre"/> que dispõe de funcionalidades para
    /// gerenciar dados 
    /// </summary>
    [ServiceContract]
    public interface IServiceMercadoLivre
    {
        #region [Métodos Get]

        /// <summary>
        /// Autentica as credencias de acesso do mercado livre
        /// </summary>
        [OperationContract]
        Retorno<AutenticacaoMLDTO> SelectAutenticacao();

        /// <summary>
        /// Buscas anúncios, perguntas e pedidos e insere na base de dados 
        /// </summary>
        [OperationContract]
        Retorno<IDictionary<string, object>> SelectIntegracaoML();

        #endregion
    }
}
