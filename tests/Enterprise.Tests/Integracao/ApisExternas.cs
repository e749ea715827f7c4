using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The tests' own calls to the outside web APIs' stand-in (stubs/WebApis, started as .ci/run
    /// does): what the outside system holds before a job runs, and what it was sent.
    /// </summary>
    public static class ApisExternas
    {
        /// <summary>POST &lt;the address of setting <paramref name="chave"/>&gt;_teste/&lt;caminho&gt;.</summary>
        public static JToken Teste(string chave, string caminho, object corpo = null)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JToken.Parse(http.UploadString(ConfigurationManager.AppSettings[chave] + "_teste/" + caminho, JsonConvert.SerializeObject(corpo ?? new { })));
        }

        public static JToken Ler(string chave, string caminho)
        {
            return JToken.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(ConfigurationManager.AppSettings[chave] + caminho));
        }

        /// <summary>PUT &lt;the address of setting <paramref name="chave"/>&gt;&lt;caminho&gt;: what the app itself writes there.</summary>
        public static void Gravar(string chave, string caminho, object corpo)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            http.UploadString(ConfigurationManager.AppSettings[chave] + caminho, "PUT", JsonConvert.SerializeObject(corpo));
        }

        /// <summary>An app operation over JSON (GET, or POST with a body), as the app calls it.</summary>
        public static JObject App(string rota, object corpo = null)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            string url = ConfigurationManager.AppSettings["JsonBaseAddress"] + rota;
            if (corpo == null)
                return JObject.Parse(http.DownloadString(url));
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(url, JsonConvert.SerializeObject(corpo)));
        }
    }
}
