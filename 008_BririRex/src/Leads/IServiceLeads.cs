using QualeMex.MercadoLivre;
using ZenraVel.Retornos;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.Leads
{
    /// <summary>
    /// Define um <see cref="IServiceLeads"/> que dispõe de funcionalidades para
    /// gerenciar dados de LEADS
    /// </summary>
    [ServiceContract]
    public interface IServiceLeads
    {
        #region [Métodos Get]
        /// <summary>
        /// Insere um novo lead do Mercado Livre
        /// </summary>
        [OperationContract]
        Retorno InsertLeadMercadoLivre();

        #endregion
    }
}
