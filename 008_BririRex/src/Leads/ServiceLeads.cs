/*
 * Exposes a Mercado Livre lead insert that does no work and returns a new Retorno.
 */
using ZenraVel.Retornos;
using System.ServiceModel;

namespace BririRex.Leads
{
    public class ServiceLeads : IServiceLeads
    {
       

        public Retorno InsertLeadMercadoLivre()
        {
   
            return new Retorno();

        }
    }
}
