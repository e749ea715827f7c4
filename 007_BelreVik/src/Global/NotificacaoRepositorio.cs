/*
 * Reads notification history from a stored procedure and talks to two HTTP services. It posts a
 * push payload to the FCM send endpoint and fetches a per-user JSON document from a configured
 * database address. Each HTTP method builds its own HttpClient and takes its base address from
 * AppSettings, with a fallback. Each returns the raw response body as a string without checking
 * the status code.
 */
using Newtonsoft.Json;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace BelreVik.Global
{
    public class NotificacaoRepositorio : BaseRepositorio<Notificacao>
    {
        public List<NotificacaoHistoricoDTO> SelectNotificacaoHistorico(int IdUsuario, int ProximoRegistro)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // ProximoRegistro goes to the procedure unchanged along with the user id, and the
            // procedure decides which history rows come back.
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));

            return ExecuteDataTable("SelectNotificacaoHistorico", ListaParametros).ToList<NotificacaoHistoricoDTO>();
        }
        public async Task<string> SendNotificacaoApp(NotificacaoAppDTO notificacao)
        {
            HttpClient client = new HttpClient();
            // When the URLBaseFCM setting is missing, the built-in address is used. The value must
            // be an absolute URI, or the Uri constructor throws.
            client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["URLBaseFCM"] ?? "https://fcm.googleapis.com");
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("key", "=FCM_SERVER_KEY_PLACEHOLDER");
            // The DTO is serialized with Json.NET on a thread-pool task and sent as UTF-8 JSON.
            StringContent content = new StringContent(
            await Task.Run(()=>JsonConvert.SerializeObject(notificacao))
            , Encoding.UTF8
            , "application/json");
            // The leading slash makes the path resolve from the host root, so any path in the
            // configured base address is dropped.
            HttpResponseMessage response = await client.PostAsync("/fcm/send", content);
            // The body is returned whatever the HTTP status, so callers must read the text to tell
            // success from an error reply.
            string result = await response.Content.ReadAsStringAsync();
            return result;
        }
        /// <summary>
        /// Fetches the JSON document stored for one user with a plain GET that sends no
        /// authorization header, and returns the body text.
        /// </summary>
        public async Task<string> SelectTokenUsuario(int IdEmpresa, int IdUsuario)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["URLBaseFirebaseDatabase"] ?? "https://app-database.example");
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // The path embeds both ids, with a space after "Empresa". For example, company 3 and
            // user 17 give "contato/Empresa 3/_id_17.json" under the base address.
            HttpResponseMessage response = await client.GetAsync("contato/Empresa "+IdEmpresa.ToString()+ "/_id_" + IdUsuario.ToString()+".json");
            string result = await response.Content.ReadAsStringAsync();
            return result;
        }
    }
}
