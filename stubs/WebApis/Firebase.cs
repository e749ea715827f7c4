// The app's realtime database and its push service, as the stand-in serves them (see Programa.cs).
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>
    /// Realtime database: one JSON tree. GET &lt;path&gt;.json gives what is there ("null" when
    /// nothing is), PUT sets it, PATCH merges into it, POST adds a child under a new key
    /// ({"name": key}), DELETE removes it.
    /// </summary>
    public sealed class Firebase : Api
    {
        readonly JsonObject raiz = new JsonObject();

        public override Resposta Responder(Pedido p)
        {
            if (p.Partes.Length == 0 || !p.Partes[p.Partes.Length - 1].EndsWith(".json"))
                return Resposta.Json(new JsonObject { ["error"] = "Use <caminho>.json" }, 404);
            var caminho = p.Partes.ToArray();
            caminho[caminho.Length - 1] = caminho[caminho.Length - 1].Substring(0, caminho[caminho.Length - 1].Length - 5);
            caminho = caminho.Where(c => c.Length > 0).ToArray();
            JsonNode corpo = p.Json;
            if (p.Metodo != "GET" && p.Metodo != "DELETE" && corpo == null && p.Corpo.Trim() != "null")
                return Resposta.Json(new JsonObject { ["error"] = "Invalid data; couldn't parse JSON object." }, 400);

            switch (p.Metodo)
            {
                case "GET":
                    return Resposta.Json(No(caminho, false)?.DeepClone());
                case "PUT":
                    Definir(caminho, corpo);
                    return Resposta.Json(corpo?.DeepClone());
                case "PATCH":
                    if (!(corpo is JsonObject campos)) return Resposta.Json(new JsonObject { ["error"] = "Invalid data; couldn't parse JSON object." }, 400);
                    var alvo = No(caminho, true).AsObject();
                    foreach (var c in campos.ToList()) alvo[c.Key] = c.Value?.DeepClone();
                    return Resposta.Json(corpo.DeepClone());
                case "POST":
                    string chave = "-N" + Proximo().ToString("D10");
                    Definir(caminho.Append(chave).ToArray(), corpo);
                    return Resposta.Json(new JsonObject { ["name"] = chave });
                case "DELETE":
                    Definir(caminho, null);
                    return Resposta.Json(null);
            }
            return Resposta.Json(new JsonObject { ["error"] = "Method not allowed" }, 405);
        }

        JsonNode No(string[] caminho, bool criar)
        {
            JsonNode no = raiz;
            foreach (var parte in caminho)
            {
                if (!(no is JsonObject objeto)) return null;
                if (objeto[parte] == null)
                {
                    if (!criar) return null;
                    objeto[parte] = new JsonObject();
                }
                no = objeto[parte];
            }
            return no;
        }

        void Definir(string[] caminho, JsonNode valor)
        {
            if (caminho.Length == 0) { raiz.Clear(); if (valor is JsonObject o) foreach (var c in o.ToList()) raiz[c.Key] = c.Value?.DeepClone(); return; }
            var pai = No(caminho.Take(caminho.Length - 1).ToArray(), valor != null) as JsonObject;
            if (pai == null) return;
            if (valor == null) pai.Remove(caminho[caminho.Length - 1]);
            else pai[caminho[caminho.Length - 1]] = valor.DeepClone();
        }
    }

    /// <summary>
    /// Push messages: POST send accepts a message for the device token in "to" and records it (no
    /// device is reached); a message without "to" fails. A test reads the recorded messages with
    /// GET _teste/mensagens.
    /// </summary>
    public sealed class Fcm : Api
    {
        public override Resposta Responder(Pedido p)
        {
            if (p.Metodo == "GET" && p.Caminho == "_teste/mensagens")
                return Resposta.Json(Copia(Colecao("mensagens")));
            if (p.Metodo != "POST" || p.Caminho != "send")
                return Resposta.Texto("Not Found", 404);
            if (!(p.Json is JsonObject mensagem))
                return Resposta.Texto("JSON_PARSING_ERROR: Unexpected token", 400);
            long id = 7000000000000000000L + Proximo();
            bool destino = !string.IsNullOrEmpty(Texto(mensagem, "to"));
            if (destino) Colecao("mensagens").Add(mensagem);
            return Resposta.Json(new JsonObject
            {
                ["multicast_id"] = id,
                ["success"] = destino ? 1 : 0,
                ["failure"] = destino ? 0 : 1,
                ["canonical_ids"] = 0,
                ["results"] = new JsonArray(destino
                    ? new JsonObject { ["message_id"] = "0:" + id }
                    : new JsonObject { ["error"] = "MissingRegistration" }),
            });
        }
    }
}
