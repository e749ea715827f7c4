/*
 * Authenticates with the Mercado Livre integration using the client id, secret and base URL from
 * the application settings, then fetches leads with the token it gets back. SelectIntegracaoML
 * calls SelectAutenticacao first and, if that fails, returns its message without calling the lead
 * step. Both methods turn exceptions into a failed Retorno with a fixed message.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Dynamic;
using QualeMex.MercadoLivre;
using MibeTec.Integracao.ML;
using ZenraVel.Retornos;

namespace BririRex.Integracao.ML
{
    public class ServiceMercadoLivre : IServiceMercadoLivre
    {
        string ClientId;
        string ClientSecret;
        string AuthorizationCode;
        string URLBaseIntegracaoML;
        

        public ServiceMercadoLivre()
        {
            ClientId = ConfigurationManager.AppSettings["ClientId"];
            ClientSecret = ConfigurationManager.AppSettings["ClientSecret"];
            AuthorizationCode = ConfigurationManager.AppSettings["AuthorizationCode"];
            URLBaseIntegracaoML = ConfigurationManager.AppSettings["URLBaseIntegracaoML"];
        }

        /// <summary>
        /// On success only Data is copied and Sucesso and Mensagem keep their constructed values;
        /// on failure the business flag and message are passed through.
        /// </summary>
        public Retorno<AutenticacaoMLDTO> SelectAutenticacao()
        {
            Retorno<AutenticacaoMLDTO> retorno = new Retorno<AutenticacaoMLDTO>();
            try
            {
                var resposta = new IntegracaoMLBusiness().SelectAutenticacaoML(ClientId, ClientSecret, URLBaseIntegracaoML);
                if (resposta.Sucesso)
                    retorno.Data = resposta.Data;

                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }
            }
            catch (System.Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }
            return retorno;
        }

        /// <summary>
        /// Authenticates first and only then fetches leads. The success flag and message of the lead
        /// result in retornoAux are copied into retorno.
        /// </summary>
        public Retorno<IDictionary<string, Object>> SelectIntegracaoML()
        {
            Retorno<IDictionary<string, Object>> retorno = new Retorno<IDictionary<string, Object>>();
            try
            {
                var retornoAux = new Retorno();


                var autenticacaoML = SelectAutenticacao();
                if (autenticacaoML.Sucesso)
                {
                    retornoAux = new IntegracaoMLBusiness().SelectLeadML(URLBaseIntegracaoML, autenticacaoML.Data);
                    retorno.Sucesso = retornoAux.Sucesso;
                    retorno.Mensagem = retornoAux.Mensagem;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = autenticacaoML.Mensagem;
                }
            }
            catch (Exception ex)
            {

                // SelectAutenticacao catches its own exceptions, so an exception reaching here
                // comes from creating IntegracaoMLBusiness or from the lead step.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
            }
            return retorno;

        }
    }
}
