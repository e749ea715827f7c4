/*
 * Talks to a payment-slip (boleto) REST API through RestSharp. A token is obtained with a password
 * grant, and that token is then sent as a Bearer header to create, query, print and cancel slips.
 * Callers get the token method's raw response text and pass a RetornoAutenticacaoBS2DTO to the
 * other calls, which read only its access_token. Every HTTP method sets the process-wide
 * ServicePointManager.SecurityProtocol to TLS 1.0, 1.1 and 1.2 before its request, builds a new
 * RestClient, and returns the body without checking the status. One method reads open slips from
 * the database instead.
 */
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using Newtonsoft.Json;
using RestSharp;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BelreVik.IntegracaoSports.BS2
{
    public class IntegracaoSportsRepositorio : BaseRepositorio<VendaSports>
    {

        //Autenticação Token
        public async System.Threading.Tasks.Task<string> SelectAutenticacaoBS2(AutenticacaoBS2DTO autenticacao, string URLBase)
        {
            // SecurityProtocol is a static setting, so this assignment applies to every later
            // connection in the process, not only to this request.
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls
                | SecurityProtocolType.Tls11
                | SecurityProtocolType.Tls12;

            // URLBase is used here as the full token address, unlike AutenticacaoToken, which
            // appends auth/oauth/v2/token to it.
            var client = new RestClient(URLBase);
            // A timeout of -1 leaves the call without a client-side time limit, so it waits until
            // the server answers or the connection fails.
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            // KeyAuthorization is sent as is after "Basic ", so it must already hold the encoded
            // client credential. Nothing here encodes it.
            request.AddHeader("Authorization", "Basic " + autenticacao.KeyAuthorization);
            // On a POST with no body set, these parameters are sent form-encoded in the request
            // body, which matches the Content-Type above.
            request.AddParameter("grant_type", "password");
            request.AddParameter("scope", "forintegration");
            request.AddParameter("username", autenticacao.Usuario);
            request.AddParameter("password", autenticacao.Senha);
            // Execute keeps HTTP error statuses and transport errors on the response instead of
            // throwing. Only Content is returned, so failures surface only as error text or
            // missing text.
            var response = client.Execute(request);
            return response.Content;
        }

        //Gerar Boleto
        public async System.Threading.Tasks.Task<string> GerarBoletoBS2(DadosBoletoDTO boleto, string URLBase, RetornoAutenticacaoBS2DTO autenticacao)
        {
            string strretorno = "";
            // Serialization runs on a thread-pool task and is awaited, but the HTTP call below is
            // synchronous, so the method still blocks its thread while the request runs.
            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(boleto);
            });

            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;
            // Posts to URLBase exactly as given, whereas CriarBoleto sends the same kind of
            // request to a fixed path appended to the base.
            var client = new RestClient(URLBase);
            client.Timeout = -1;

            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            // The serialized JSON is attached as the raw request body. The first argument names
            // its content type.
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);

            var response = client.Execute(request);
            return response.Content;
        }


        //Obterá a lista de boletos
        public async System.Threading.Tasks.Task<string> ObterBoletos(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, string numeroBoleto)
        {
            string strretorno = "";
            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;

            // The query asks only for the first page, Inicio=0 with Limite=100, so at most 100
            // slips with that seuNumero are requested. A slash is added before the query, so
            // URLBase should not end with one.
            var client = new RestClient($"{URLBase}/?Inicio=0&Limite=100&seuNumero={numeroBoleto}");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            var response = client.Execute(request);
            return response.Content;
        }

        #region "Obter PDf dos boletos"
        public byte[] ImprimirBoletos(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, string numeroBoleto)
        {

            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;

            // No separator is inserted, so URLBase must end with a slash. A base ending in
            // /boletos/ with number 123 gives /boletos/123/imprimivel.
            var client = new RestClient($"{URLBase}{numeroBoleto}/imprimivel");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            // DownloadData hands back the raw response body bytes, and this method does no status
            // check before returning them.
            var response = client.DownloadData(request);


            return response;

        }
        #endregion


        /// <summary>
        /// Consultar boletos por id
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<string> ObterBoletosPorId(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, string numeroBoleto)
        {
            string strretorno = "";


            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;
            // This variant adds a slash before the path, so URLBase must not end with one.
            // ObterBoletoPorId expects the opposite.
            var client = new RestClient(URLBase + $"/pj/forintegration/cobranca/v1/boletos/{numeroBoleto}");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            var response = client.Execute(request);

            return response.Content;
        }


        //Obterá os boletos em aberto
        public List<BoletoDTO> SelectBoletosEmAberto()
        {
            // Runs SelectBoletosEmAberto through the inherited ExecuteDataTable with an empty
            // parameter list. Geral.ToList then maps each row of the result to a BoletoDTO.
            return Geral.ToList<BoletoDTO>(ExecuteDataTable("SelectBoletosEmAberto", new List<SqlParameter>()));
        }


        //Autenticação Token
        public async System.Threading.Tasks.Task<string> AutenticacaoToken(AutenticacaoBS2DTO autenticacao, string URLBase)
        {
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls
                | SecurityProtocolType.Tls11
                | SecurityProtocolType.Tls12;



            // Sends the same password-grant request as SelectAutenticacaoBS2, but here URLBase is
            // the API root. It must end with a slash so that the token path joins it correctly.
            var client = new RestClient(URLBase + $"auth/oauth/v2/token");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Authorization", "Basic " + autenticacao.KeyAuthorization);
            request.AddParameter("grant_type", "password");
            request.AddParameter("scope", "forintegration");
            request.AddParameter("username", autenticacao.Usuario);
            request.AddParameter("password", autenticacao.Senha);
            var response = client.Execute(request);
            return response.Content;
        }

        //Gerar Boleto
        public async System.Threading.Tasks.Task<string> CriarBoleto(DadosBoletoDTO boleto, string URLBase, RetornoAutenticacaoBS2DTO autenticacao)
        {
            string strretorno = "";
            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(boleto);
            });

            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;
            // The fixed creation path is appended directly to URLBase, which therefore needs a
            // trailing slash. The body is the same serialized DadosBoletoDTO that GerarBoletoBS2
            // sends.
            var client = new RestClient(URLBase + $"pj/forintegration/cobranca/v1/boletos/simplificado");
            client.Timeout = -1;

            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);

            var response = client.Execute(request);


            return response.Content;
        }


        //Obter dados do boleto por id
        public async System.Threading.Tasks.Task<string> ObterBoletoPorId(string Id, string URLBase, RetornoAutenticacaoBS2DTO autenticacao)
        {
            string strretorno = "";


            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;
            // Same lookup as ObterBoletosPorId, but this base is expected to end with a slash.
            var client = new RestClient(URLBase + $"pj/forintegration/cobranca/v1/boletos/{Id}");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            // An empty JSON body is attached to this GET. The other lookups send none.
            request.AddParameter("application/json", "", ParameterType.RequestBody);
            var response = client.Execute(request);

            return response.Content;
        }

        //Cancelar Boleto por id
        public async System.Threading.Tasks.Task<string> CancelarBoletoPorId(CancelamentoBoletoBS2DTO cancelamentoBoleto, string URLBase, RetornoAutenticacaoBS2DTO autenticacao)
        {

            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(cancelamentoBoleto);
            });


            ServicePointManager.SecurityProtocol =
            SecurityProtocolType.Tls
            | SecurityProtocolType.Tls11
            | SecurityProtocolType.Tls12;
            // The slip id in the path comes from the same DTO that is serialized as the body, so
            // cancelamentoBoleto.id must be set before the call.
            var client = new RestClient(URLBase + $"pj/forintegration/cobranca/v1/boletos/{cancelamentoBoleto.id}/solicitacoes/cancelamentos"); 
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + autenticacao.access_token);
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
            var response = client.Execute(request);

            return response.Content;
        }
    }
}
