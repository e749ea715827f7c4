// Stand-in for the outside web APIs the program calls, none of which can be reached from here: one
// small HTTP server on 127.0.0.1 where each API answers under its own path prefix (the settings
// URLBase* of Host/App.config point at them). It serves only the requests the program sends, in the
// shape the program parses, and keeps in memory what it is sent. The address look-ups answer from the
// small data file it ships (dados.json); billing stays unpaid unless a test's own call pays it.
// Settings (appsettings.json beside the program, or --Name=value): Endereco, Porta, Dados (data
// file), Registro (true: print every request), Apis (path prefix -> API class).
// Paths under <prefix>/_teste/ are the tests' own calls (see README); no API has them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace WebApis
{
    public static class Programa
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            var cfg = builder.Configuration;
            string endereco = cfg["Endereco"] ?? "127.0.0.1";
            string porta = cfg["Porta"] ?? "9090";
            bool registro = string.Equals(cfg["Registro"], "true", StringComparison.OrdinalIgnoreCase);
            builder.WebHost.UseUrls("http://" + endereco + ":" + porta);

            string arquivo = cfg["Dados"] ?? "dados.json";
            if (!Path.IsPathRooted(arquivo)) arquivo = Path.Combine(AppContext.BaseDirectory, arquivo);
            var dados = new Dados(JsonNode.Parse(File.ReadAllText(arquivo)).AsObject());

            var apis = new Dictionary<string, Api>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in cfg.GetSection("Apis").GetChildren())
            {
                var tipo = Type.GetType("WebApis." + item.Value, true);
                var api = (Api)Activator.CreateInstance(tipo);
                api.Dados = dados;
                apis[item.Key] = api;
            }

            var app = builder.Build();
            app.Run(async contexto =>
            {
                var pedido = await Pedido.Ler(contexto.Request);
                Resposta resposta;
                if (pedido.Prefixo == null || !apis.TryGetValue(pedido.Prefixo, out var api))
                    resposta = Resposta.Json(new JsonObject { ["erro"] = "Nenhuma API em /" + pedido.Prefixo }, 404);
                else
                    lock (api) resposta = api.Atender(pedido);
                if (registro)
                    Console.WriteLine("{0} {1}{2} -> {3}", pedido.Metodo, contexto.Request.Path, contexto.Request.QueryString, resposta.Status);
                contexto.Response.StatusCode = resposta.Status;
                contexto.Response.ContentType = resposta.Tipo;
                await contexto.Response.Body.WriteAsync(resposta.Corpo);
            });
            Console.WriteLine("Web APIs stand-in listening on http://" + endereco + ":" + porta + "/ (" + string.Join(", ", apis.Keys) + ")");
            app.Run();
        }
    }

    /// <summary>One request as an API sees it: the path after its prefix, split into parts.</summary>
    public sealed class Pedido
    {
        public string Metodo;
        public string Prefixo;
        public string[] Partes;
        public string Caminho => string.Join("/", Partes);
        public Dictionary<string, string> Consulta = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Cabecalhos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Corpo = "";
        /// <summary>Where this API is reached, for the links it hands out.</summary>
        public string Base;

        public static async Task<Pedido> Ler(HttpRequest r)
        {
            var partes = r.Path.Value.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var p = new Pedido
            {
                Metodo = r.Method.ToUpperInvariant(),
                Prefixo = partes.FirstOrDefault(),
                Partes = partes.Skip(1).ToArray(),
                Base = r.Scheme + "://" + r.Host + "/" + partes.FirstOrDefault() + "/",
            };
            foreach (var q in r.Query) p.Consulta[q.Key] = q.Value.ToString();
            foreach (var h in r.Headers) p.Cabecalhos[h.Key] = h.Value.ToString();
            using (var leitor = new StreamReader(r.Body, Encoding.UTF8)) p.Corpo = await leitor.ReadToEndAsync();
            return p;
        }

        public string Parte(int i) => i < Partes.Length ? Partes[i] : null;

        /// <summary>The body as JSON; null when it is empty or not JSON.</summary>
        public JsonNode Json
        {
            get
            {
                try { return string.IsNullOrWhiteSpace(Corpo) ? null : JsonNode.Parse(Corpo); }
                catch (JsonException) { return null; }
            }
        }

        /// <summary>The body as an application/x-www-form-urlencoded form.</summary>
        public Dictionary<string, string> Formulario()
        {
            var campos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var par in Corpo.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = par.IndexOf('=');
                string chave = Uri.UnescapeDataString((i < 0 ? par : par.Substring(0, i)).Replace('+', ' '));
                campos[chave] = i < 0 ? "" : Uri.UnescapeDataString(par.Substring(i + 1).Replace('+', ' '));
            }
            return campos;
        }

        public string Cabecalho(string nome) => Cabecalhos.TryGetValue(nome, out var v) ? v : null;

        /// <summary>The token of an "Authorization: Bearer …" header.</summary>
        public string Portador()
        {
            var v = Cabecalho("Authorization");
            return v != null && v.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? v.Substring(7).Trim() : null;
        }
    }

    public sealed class Resposta
    {
        public int Status = 200;
        public string Tipo = "application/json; charset=utf-8";
        public byte[] Corpo = Array.Empty<byte>();

        public static Resposta Json(JsonNode corpo, int status = 200) =>
            new Resposta { Status = status, Corpo = Encoding.UTF8.GetBytes(corpo == null ? "null" : corpo.ToJsonString(Opcoes)) };

        static readonly JsonSerializerOptions Opcoes = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static Resposta Texto(string corpo, int status = 200, string tipo = "text/plain; charset=utf-8") =>
            new Resposta { Status = status, Tipo = tipo, Corpo = Encoding.UTF8.GetBytes(corpo ?? "") };
    }

    /// <summary>
    /// One API at its prefix. What it keeps lives in its collections (lists of JSON objects by name).
    /// A test gives it the rows its registry holds with POST &lt;prefix&gt;/_teste/&lt;collection&gt;
    /// (an object or an array of objects), unless the API answers _teste itself.
    /// </summary>
    public abstract class Api
    {
        public Dados Dados;
        protected readonly Dictionary<string, List<JsonObject>> Colecoes = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
        // Ids go on from the seconds since 2020, so a restarted stand-in hands out none it gave before.
        int sequencia = (int)(DateTime.UtcNow - new DateTime(2020, 1, 1)).TotalSeconds;

        protected List<JsonObject> Colecao(string nome)
        {
            if (!Colecoes.TryGetValue(nome, out var lista)) Colecoes[nome] = lista = new List<JsonObject>();
            return lista;
        }

        protected int Proximo() => ++sequencia;

        public Resposta Atender(Pedido p)
        {
            if (p.Parte(0) == "_teste" && p.Metodo == "POST" && p.Partes.Length > 1)
            {
                var teste = Teste(p);
                if (teste != null) return teste;
                var corpo = p.Json;
                if (corpo == null) return Erro(400, "Corpo JSON esperado");
                var linhas = corpo is JsonArray a ? a.Select(n => n.AsObject()).ToList() : new List<JsonObject> { corpo.AsObject() };
                foreach (var linha in linhas) Colecao(string.Join("/", p.Partes.Skip(1))).Add(Incluida(string.Join("/", p.Partes.Skip(1)), (JsonObject)linha.DeepClone()));
                return Resposta.Json(new JsonObject { ["incluidos"] = linhas.Count });
            }
            return Responder(p);
        }

        public abstract Resposta Responder(Pedido p);

        /// <summary>A test's own call this API answers in its own way (null: add rows as above).</summary>
        protected virtual Resposta Teste(Pedido p) => null;

        /// <summary>A row a test added to a collection, with what the API gives every row of it.</summary>
        protected virtual JsonObject Incluida(string colecao, JsonObject linha) => linha;

        protected static Resposta Erro(int status, string mensagem) => Resposta.Json(new JsonObject { ["erro"] = mensagem }, status);

        protected static JsonArray Copia(IEnumerable<JsonObject> linhas) => new JsonArray(linhas.Select(l => (JsonNode)l.DeepClone()).ToArray());

        protected static string Texto(JsonNode n, string campo)
        {
            var v = n?[campo];
            return v == null ? null : v is JsonValue valor && valor.TryGetValue<string>(out var s) ? s : v.ToJsonString();
        }

        protected static decimal Numero(JsonNode n, string campo)
        {
            var t = Texto(n, campo);
            return decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0m;
        }

        protected static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        public static string Hoje => DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        public static string Agora => DateTime.Now.ToString("yyyy-MM-dd'T'HH':'mm':'ss", CultureInfo.InvariantCulture);
    }
}
