/*
 * Wraps a remote REST API that issues OAuth tokens, lists and reads questions, and reads items.
 * The methods share no state: each builds its own HttpClient on the base address it is given,
 * sends one request, and returns the raw response body as a string. Parsing the JSON is left to
 * callers. The question calls need an AutenticacaoMLDTO whose access_token goes in the query
 * string. SelectImovel sends no token.
 */
using QualeMex.MercadoLivre;
using WellaNix.Base;
using BelreVik.Base;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace BelreVik.Integracao.ML
{
    
    public class IntegracaoMLRepositorio : BaseRepositorio<BaseEntidade>
    {

        //Autenticação token converssão

        public async System.Threading.Tasks.Task<string> SelectAutenticacaoML(string ClientId, string ClientSecret, string URLBaseIntegracaoML)
        {
            string strretorno = "";


            using (var httpClient = new HttpClient { BaseAddress = new Uri(URLBaseIntegracaoML) })
            {
                // The client-credentials grant and both credentials travel in the query string,
                // and the body is empty but typed as JSON.
                using (var httpResponse = await httpClient.PostAsync($"oauth/token?client_id={ClientId}&client_secret={ClientSecret}&grant_type=client_credentials"
                    , new StringContent("", Encoding.Default, "application/json")))
                {
                    // The body is read whatever the status code, so an error payload comes back to
                    // the caller as an ordinary string.
                    strretorno = await httpResponse.Content.ReadAsStringAsync();
                }
            }

            return strretorno;
        }

        //Carga de dados dos leads
        public async System.Threading.Tasks.Task<string> SelectCargaLeads(string URLBase, AutenticacaoMLDTO autenticacao)
        {
            string strretorno = "";
            using (var httpClient = new HttpClient { BaseAddress = new Uri(URLBase) })
            {
                // Clearing first leaves application/json as the only Accept value on this client.
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The search is filtered by user_id as the seller and ordered by date_created,
                // newest first.
                using (var httpResponse = await httpClient.GetAsync($"questions/search?seller_id={autenticacao.user_id}&access_token={autenticacao.access_token}&sort_fields=date_created&sort_types=DESC"))
                {
                    strretorno = await httpResponse.Content.ReadAsStringAsync();
                }
            }
            return strretorno;
        }


        //Obtem contato do ID do lead vindo da Mercado Livre
        public async System.Threading.Tasks.Task<string> SelectContatoLead(string URLBase, string id, AutenticacaoMLDTO autenticacao)
        {
            string strretorno = "";
            using (var httpClient = new HttpClient { BaseAddress = new Uri(URLBase) })
            {
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Builds the same URL as the SelectCargaLeads overload that takes an Id, so both
                // return the same question body.
                using (var httpResponse = await httpClient.GetAsync($"questions/{id}?access_token={autenticacao.access_token}"))
                {
                    strretorno = await httpResponse.Content.ReadAsStringAsync();
                }
            }
            return strretorno;
        }

        //Carga de dados específicos do Lead
        public async System.Threading.Tasks.Task<string> SelectCargaLeads(string URLBase, AutenticacaoMLDTO autenticacao, string Id)
        {
            string strretorno = "";
            using (var httpClient = new HttpClient { BaseAddress = new Uri(URLBase) })
            {
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (var httpResponse = await httpClient.GetAsync($"questions/{Id}?access_token={autenticacao.access_token}"))
                {
                    strretorno = await httpResponse.Content.ReadAsStringAsync();
                }
            }
            return strretorno;
        }

        //Consultar dados do imóvel
        public async System.Threading.Tasks.Task<string> SelectImovel(string URLBase, string codigoImovel)
        {
            string strretorno = "";
            using (var httpClient = new HttpClient { BaseAddress = new Uri(URLBase) })
            {
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // This is the only call here without an access token. codigoImovel is put into the
                // path exactly as given.
                using (var httpResponse = await httpClient.GetAsync($"items/{codigoImovel}"))
                {
                    strretorno = await httpResponse.Content.ReadAsStringAsync();
                }
            }
            return strretorno;
        }
    }
}
