// The address look-ups and maps APIs of the stand-in (see Programa.cs): ViaCEP, the CNPJ registry,
// Google Places text search, Geocoding and Distance Matrix. They answer from the data file
// (dados.json: addresses with their coordinates, companies and places at those addresses).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>The shipped data: addresses (with coordinates), companies and places.</summary>
    public sealed class Dados
    {
        public readonly List<JsonObject> Enderecos, Empresas, Lugares;

        public Dados(JsonObject raiz)
        {
            Enderecos = raiz["enderecos"].AsArray().Select(n => n.AsObject()).ToList();
            Empresas = raiz["empresas"].AsArray().Select(n => n.AsObject()).ToList();
            Lugares = raiz["lugares"].AsArray().Select(n => n.AsObject()).ToList();
        }

        public JsonObject Endereco(JsonNode dono) => Enderecos[(int)dono["endereco"]];

        public static double Lat(JsonNode e) => (double)e["lat"];
        public static double Lng(JsonNode e) => (double)e["lng"];

        public static string Formatado(JsonNode e) =>
            $"{e["logradouro"]}, {e["numero"]} - {e["bairro"]}, {e["cidade"]} - {e["uf"]}, {e["cep"]}, Brasil";

        /// <summary>Lower case, no accents, words separated by single spaces.</summary>
        public static string Normalizar(string texto)
        {
            var sb = new StringBuilder();
            foreach (char c in (texto ?? "").Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                sb.Append(char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : ' ');
            }
            return " " + string.Join(" ", sb.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries)) + " ";
        }

        /// <summary>
        /// The address a free text names: its street and city must appear in the text; one whose
        /// number appears too is preferred. Null when none does.
        /// </summary>
        public JsonObject Procurar(string texto)
        {
            var t = Normalizar(texto);
            return Enderecos
                .Where(e => t.Contains(Normalizar((string)e["logradouro"])) && t.Contains(Normalizar((string)e["cidade"])))
                .OrderByDescending(e => t.Contains(Normalizar((string)e["numero"])))
                .FirstOrDefault();
        }

        /// <summary>A point given as "lat,lng", or null.</summary>
        public static double[] Ponto(string texto)
        {
            var partes = (texto ?? "").Split(',');
            if (partes.Length == 2 && double.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                return new[] { lat, lng };
            return null;
        }

        /// <summary>Great-circle distance in metres.</summary>
        public static double Distancia(double lat1, double lng1, double lat2, double lng2)
        {
            double rad(double g) => g * Math.PI / 180;
            double a = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lng2 - lng1) / 2), 2);
            return 6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// The place_id here is built from the name alone, so places that share a name share an id,
        /// unlike Google, which gives each place its own opaque id.
        /// </summary>
        public static JsonObject Resultado(string nome, JsonObject endereco, double lat, double lng) => new JsonObject
        {
            ["name"] = nome,
            ["formatted_address"] = Formatado(endereco),
            ["geometry"] = new JsonObject { ["location"] = new JsonObject { ["lat"] = lat, ["lng"] = lng } },
            ["place_id"] = "lugar-" + Normalizar(nome).Trim().Replace(' ', '-'),
        };
    }

    /// <summary>ViaCEP: GET &lt;cep&gt;/json/. An unknown CEP answers {"erro": true}; a malformed one 400.</summary>
    public sealed class ViaCep : Api
    {
        public override Resposta Responder(Pedido p)
        {
            string cep = p.Parte(0) ?? "";
            if (p.Metodo != "GET" || p.Parte(1) != "json") return Erro(404, "Use GET <cep>/json/");
            if (Digitos(cep).Length != 8 || cep.Replace("-", "").Length != 8) return Resposta.Texto("Bad Request", 400);
            var e = Dados.Enderecos.FirstOrDefault(x => Digitos((string)x["cep"]) == Digitos(cep));
            if (e == null) return Resposta.Json(new JsonObject { ["erro"] = true });
            // The complemento, gia and siafi fields are always empty strings in this stub, whereas
            // ViaCEP fills them with the values it holds for the CEP.
            return Resposta.Json(new JsonObject
            {
                ["cep"] = (string)e["cep"],
                ["logradouro"] = (string)e["logradouro"],
                ["complemento"] = "",
                ["bairro"] = (string)e["bairro"],
                ["localidade"] = (string)e["cidade"],
                ["uf"] = (string)e["uf"],
                ["ibge"] = (string)e["ibge"],
                ["gia"] = "",
                ["ddd"] = (string)e["ddd"],
                ["siafi"] = "",
            });
        }
    }

    /// <summary>CNPJ registry: GET &lt;cnpj&gt; (its 14 digits, or 400). Unknown: 404.</summary>
    public sealed class Cnpj : Api
    {
        public override Resposta Responder(Pedido p)
        {
            string cnpj = Digitos(p.Parte(0));
            if (cnpj.Length != 14)
                return Resposta.Json(new JsonObject { ["status"] = 400, ["titulo"] = "Requisição Inválida", ["detalhes"] = "CNPJ inválido." }, 400);
            var empresa = p.Metodo == "GET" ? Dados.Empresas.FirstOrDefault(x => (string)x["cnpj"] == cnpj) : null;
            if (empresa == null)
                return Resposta.Json(new JsonObject { ["status"] = 404, ["titulo"] = "Não Encontrado", ["detalhes"] = "CNPJ " + cnpj + " não encontrado." }, 404);
            var e = Dados.Endereco(empresa);
            return Resposta.Json(new JsonObject
            {
                ["razao_social"] = (string)empresa["razao_social"],
                ["estabelecimento"] = new JsonObject
                {
                    ["cnpj"] = cnpj,
                    ["nome_fantasia"] = (string)empresa["nome_fantasia"],
                    ["logradouro"] = (string)e["logradouro"],
                    ["numero"] = (string)e["numero"],
                    ["complemento"] = (string)empresa["complemento"],
                    ["bairro"] = (string)e["bairro"],
                    ["cep"] = Digitos((string)e["cep"]),
                    ["cidade"] = new JsonObject { ["nome"] = (string)e["cidade"] },
                    ["estado"] = new JsonObject { ["nome"] = (string)e["estado"], ["sigla"] = (string)e["uf"] },
                },
            });
        }
    }

    /// <summary>
    /// Places text search: GET ?query=…&amp;location=lat,lng&amp;radius=m. A place matches when a word
    /// of the query (3 letters or more) is in its name or kinds, and it lies within the radius.
    /// </summary>
    public sealed class GooglePlaces : Api
    {
        /// <summary>
        /// No key parameter is read, so a request without one still gets results, unlike the Google
        /// APIs, which answer REQUEST_DENIED; the same holds for the Geocoding and Distance Matrix
        /// classes below.
        /// </summary>
        public override Resposta Responder(Pedido p)
        {
            p.Consulta.TryGetValue("query", out var consulta);
            if (string.IsNullOrWhiteSpace(consulta))
                return Resposta.Json(new JsonObject { ["results"] = new JsonArray(), ["status"] = "INVALID_REQUEST" });
            var palavras = Dados.Normalizar(consulta).Split(' ', StringSplitOptions.RemoveEmptyEntries).Where(w => w.Length >= 3).ToList();
            p.Consulta.TryGetValue("location", out var local);
            var centro = Dados.Ponto(local);
            double raio = p.Consulta.TryGetValue("radius", out var r) && double.TryParse(r, NumberStyles.Float, CultureInfo.InvariantCulture, out var m) ? m : 50000;
            var resultados = new JsonArray();
            foreach (var lugar in Dados.Lugares)
            {
                var texto = Dados.Normalizar((string)lugar["nome"] + " " + (string)lugar["tipos"]);
                if (!palavras.Any(w => texto.Contains(" " + w + " "))) continue;
                double lat = Dados.Lat(lugar), lng = Dados.Lng(lugar);
                if (centro != null && Dados.Distancia(centro[0], centro[1], lat, lng) > raio) continue;
                resultados.Add(Dados.Resultado((string)lugar["nome"], Dados.Endereco(lugar), lat, lng));
            }
            return Resposta.Json(new JsonObject { ["results"] = resultados, ["status"] = resultados.Count > 0 ? "OK" : "ZERO_RESULTS" });
        }
    }

    /// <summary>Geocoding: GET ?address=… (street, number, district, city, state as free text) or ?latlng=lat,lng.</summary>
    public sealed class GoogleGeocode : Api
    {
        public override Resposta Responder(Pedido p)
        {
            JsonObject achado = null;
            if (p.Consulta.TryGetValue("address", out var endereco))
                achado = Dados.Procurar(endereco);
            else if (p.Consulta.TryGetValue("latlng", out var latlng) && Dados.Ponto(latlng) is double[] ponto)
                achado = Dados.Enderecos
                    .OrderBy(e => Dados.Distancia(ponto[0], ponto[1], Dados.Lat(e), Dados.Lng(e)))
                    .FirstOrDefault(e => Dados.Distancia(ponto[0], ponto[1], Dados.Lat(e), Dados.Lng(e)) <= 500);
            else
                return Resposta.Json(new JsonObject { ["results"] = new JsonArray(), ["status"] = "INVALID_REQUEST" });
            // Here a match gives exactly one result. A latlng more than 500 m from every address
            // in the data file gives ZERO_RESULTS, whereas Google's reverse geocoding returns
            // several results for almost any point on land.
            var resultados = new JsonArray();
            if (achado != null) resultados.Add(Dados.Resultado(Dados.Formatado(achado), achado, Dados.Lat(achado), Dados.Lng(achado)));
            return Resposta.Json(new JsonObject { ["results"] = resultados, ["status"] = achado != null ? "OK" : "ZERO_RESULTS" });
        }
    }

    /// <summary>
    /// Distance Matrix: GET ?origins=…&amp;destinations=… (each "lat,lng" or an address of the data
    /// file, several joined by |). Distances are great-circle metres; durations at 40 km/h.
    /// </summary>
    public sealed class GoogleDistanceMatrix : Api
    {
        public override Resposta Responder(Pedido p)
        {
            p.Consulta.TryGetValue("origins", out var origens);
            p.Consulta.TryGetValue("destinations", out var destinos);
            if (string.IsNullOrWhiteSpace(origens) || string.IsNullOrWhiteSpace(destinos))
                return Resposta.Json(new JsonObject { ["destination_addresses"] = new JsonArray(), ["origin_addresses"] = new JsonArray(), ["rows"] = new JsonArray(), ["status"] = "INVALID_REQUEST" });
            var o = origens.Split('|').Select(Local).ToList();
            var d = destinos.Split('|').Select(Local).ToList();
            var linhas = new JsonArray();
            foreach (var origem in o)
            {
                var elementos = new JsonArray();
                foreach (var destino in d)
                {
                    if (origem.Ponto == null || destino.Ponto == null) { elementos.Add(new JsonObject { ["status"] = "NOT_FOUND" }); continue; }
                    int metros = (int)Math.Round(Dados.Distancia(origem.Ponto[0], origem.Ponto[1], destino.Ponto[0], destino.Ponto[1]));
                    // Because of the Math.Max on the minutes, a trip under two minutes reads "1
                    // mins", where Google writes "1 min".
                    int segundos = (int)Math.Round(metros / (40000.0 / 3600));
                    elementos.Add(new JsonObject
                    {
                        ["distance"] = new JsonObject { ["text"] = (metros / 1000.0).ToString("0.0", CultureInfo.InvariantCulture) + " km", ["value"] = metros },
                        ["duration"] = new JsonObject { ["text"] = Math.Max(1, segundos / 60) + " mins", ["value"] = segundos },
                        ["status"] = "OK",
                    });
                }
                linhas.Add(new JsonObject { ["elements"] = elementos });
            }
            return Resposta.Json(new JsonObject
            {
                ["destination_addresses"] = new JsonArray(d.Select(x => (JsonNode)x.Nome).ToArray()),
                ["origin_addresses"] = new JsonArray(o.Select(x => (JsonNode)x.Nome).ToArray()),
                ["rows"] = linhas,
                ["status"] = "OK",
            });
        }

        (string Nome, double[] Ponto) Local(string texto)
        {
            var ponto = Dados.Ponto(texto);
            if (ponto != null) return (texto, ponto);
            var e = Dados.Procurar(texto);
            return e == null ? (texto, null) : (Dados.Formatado(e), new[] { Dados.Lat(e), Dados.Lng(e) });
        }
    }
}
