// The partner systems the integrations talk to, as the stand-in serves them (see Programa.cs): the
// Brasabex ERP, Cyvilia (retail and industry, production and homologation: one prefix each),
// Dalvifen, Mercado Livre and TacticUp. Each keeps what it is sent with the ids it hands back, and
// answers status and list requests from what it keeps; the rows of their own registries (products,
// users, questions…) are the ones a test gave them (POST <prefix>/_teste/<collection>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>
    /// Brasabex ERP: POST Autenticacao gives a token (TokenApi); GET &lt;load&gt; (UsuarioSimadri,
    /// ClienteSimadri…) with "Authorization: Bearer &lt;token&gt;" lists that load's rows; POST Pedido,
    /// PedidoItem and StatusPedido take an order, one of its items and a status question, each
    /// answered {Concluido, CarrIDERP, Messages}.
    /// </summary>
    public sealed class Brasabex : Api
    {
        public override Resposta Responder(Pedido p)
        {
            var dados = p.Json as JsonObject;
            var pedidos = Colecao("Pedido");
            switch (p.Metodo + " " + p.Caminho)
            {
                case "POST Autenticacao":
                    if (dados?["Usuario"] == null) return Situacao(false, 0, "Usuário não informado");
                    var token = new JsonObject { ["Codigo"] = Proximo(), ["Usuario"] = Texto(dados, "Usuario"), ["Nome"] = Texto(dados, "Usuario"), ["TokenApi"] = Guid.NewGuid().ToString("N") };
                    Colecao("tokens").Add(token);
                    return Resposta.Json(token.DeepClone());
                case "POST Pedido":
                    if (string.IsNullOrEmpty(Texto(dados, "PedGuid")) || string.IsNullOrEmpty(Texto(dados, "FilCod"))) return Situacao(false, 0, "PedGuid e FilCod são obrigatórios");
                    if (pedidos.Any(x => Texto(x, "PedGuid") == Texto(dados, "PedGuid"))) return Situacao(false, 0, "Pedido " + Texto(dados, "PedGuid") + " já integrado");
                    var pedido = (JsonObject)dados.DeepClone();
                    pedido["CarrIDERP"] = Proximo();
                    pedido["Itens"] = new JsonArray();
                    pedidos.Add(pedido);
                    return Situacao(true, (int)pedido["CarrIDERP"], null);
                case "POST PedidoItem":
                case "POST StatusPedido":
                    var achado = pedidos.FirstOrDefault(x => Texto(x, "PedGuid") == Texto(dados, "PedGuid"));
                    if (achado == null) return Situacao(false, 0, "Pedido " + Texto(dados, "PedGuid") + " não encontrado");
                    if (p.Caminho == "PedidoItem")
                    {
                        if (string.IsNullOrEmpty(Texto(dados, "ProCod")) || Numero(dados, "PedQtdTot") <= 0) return Situacao(false, (int)achado["CarrIDERP"], "Item sem produto ou quantidade");
                        achado["Itens"].AsArray().Add(dados.DeepClone());
                    }
                    return Situacao(true, (int)achado["CarrIDERP"], null);
            }
            if (p.Metodo != "GET" || p.Partes.Length != 1) return Resposta.Json(new JsonObject { ["Message"] = "No HTTP resource was found that matches the request URI." }, 404);
            if (!Colecao("tokens").Any(t => Texto(t, "TokenApi") == p.Portador()))
                return Resposta.Json(new JsonObject { ["Message"] = "Authorization has been denied for this request." }, 401);
            return Resposta.Json(Copia(Colecao(p.Caminho)));
        }

        static Resposta Situacao(bool concluido, int id, string mensagem) => Resposta.Json(new JsonObject
        {
            ["Concluido"] = concluido,
            ["CarrIDERP"] = id,
            ["Messages"] = mensagem == null ? new JsonArray() : new JsonArray(new JsonObject { ["Id"] = "1", ["Type"] = 1, ["Description"] = mensagem }),
        });
    }

    /// <summary>
    /// Cyvilia: GET &lt;collection&gt; (produtos, clientes, tipospagamento/&lt;client&gt;, estoque/&lt;product&gt;,
    /// titulos/&lt;client&gt;…) answers {"search": rows}; POST and PUT clientes keep a client by its
    /// cnpjcpf (id_cliente); POST orcamentos keeps a budget (id_orcamento, status "Em aberto") and
    /// GET orcamentos/&lt;id&gt;/status gives its status. Answers carry "code" as the ERP's own status.
    /// A test moves a budget on with POST _teste/status/&lt;id&gt; {"status": …}.
    /// </summary>
    public sealed class Cyvilia : Api
    {
        const string ClienteExistente = "Dados recebidos inválidos, verifique e envie novamente --- cliente já cadastrado mude o método para PUT";

        public override Resposta Responder(Pedido p)
        {
            var dados = p.Json as JsonObject;
            if (p.Caminho == "clientes" && (p.Metodo == "POST" || p.Metodo == "PUT"))
            {
                var clientes = Colecao("clientes");
                string documento = Digitos(Texto(dados, "cnpjcpf"));
                if (documento.Length == 0 || string.IsNullOrWhiteSpace(Texto(dados, "razao")))
                    return Codigo(400, "Dados recebidos inválidos, verifique e envie novamente --- cnpjcpf e razao são obrigatórios", null);
                var existente = clientes.FirstOrDefault(c => Digitos(Texto(c, "cnpjcpf")) == documento);
                if (p.Metodo == "POST" && existente != null) return Codigo(400, ClienteExistente, null);
                if (p.Metodo == "PUT" && existente == null) return Codigo(404, "Cliente não encontrado", null);
                var cliente = (JsonObject)dados.DeepClone();
                cliente["id_cliente"] = existente != null ? Texto(existente, "id_cliente") : Proximo().ToString();
                if (existente != null) clientes.Remove(existente);
                clientes.Add(cliente);
                var resposta = Codigo(p.Metodo == "POST" ? 201 : 202, p.Metodo == "POST" ? "Cliente cadastrado" : "Cliente alterado", "clientes");
                return Com(resposta, "id_cliente", Texto(cliente, "id_cliente"));
            }
            if (p.Caminho == "orcamentos" && p.Metodo == "POST")
            {
                var orcamentos = Colecao("orcamentos");
                if (dados == null || !(dados["itens"] is JsonArray itens) || itens.Count == 0 || Numero(dados, "idCliente") == 0)
                    return Codigo(400, "Dados recebidos inválidos, verifique e envie novamente --- idCliente e itens são obrigatórios", null);
                var existente = orcamentos.FirstOrDefault(o => Texto(o, "idExternalBudget") != null && Texto(o, "idExternalBudget") == Texto(dados, "idExternalBudget"));
                if (existente != null) return Com(Codigo(300, "Orçamento já cadastrado", "orcamentos"), "id_orcamento", Texto(existente, "id_orcamento"));
                var orcamento = (JsonObject)dados.DeepClone();
                orcamento["id_orcamento"] = Proximo().ToString();
                orcamento["status"] = "Em aberto";
                orcamentos.Add(orcamento);
                return Com(Codigo(201, "Orçamento cadastrado", "orcamentos"), "id_orcamento", Texto(orcamento, "id_orcamento"));
            }
            if (p.Metodo != "GET") return Codigo(404, "Rota não encontrada", null);
            if (p.Partes.Length == 3 && p.Parte(0) == "orcamentos" && p.Parte(2) == "status")
            {
                var orcamento = Colecao("orcamentos").FirstOrDefault(o => Texto(o, "id_orcamento") == p.Parte(1));
                if (orcamento == null) return Codigo(404, "Orçamento não encontrado", null);
                return Resposta.Json(new JsonObject { ["search"] = new JsonArray(new JsonObject { ["id_orcamento"] = p.Parte(1), ["status"] = Texto(orcamento, "status") }) });
            }
            return Resposta.Json(new JsonObject { ["search"] = Copia(Colecao(p.Caminho)) });
        }

        protected override Resposta Teste(Pedido p)
        {
            if (p.Parte(1) != "status") return null;
            var orcamento = Colecao("orcamentos").FirstOrDefault(o => Texto(o, "id_orcamento") == p.Parte(2));
            if (orcamento == null) return Codigo(404, "Orçamento não encontrado", null);
            orcamento["status"] = Texto(p.Json, "status");
            return Resposta.Json(orcamento.DeepClone());
        }

        static Resposta Codigo(int codigo, string mensagem, string rota) =>
            Resposta.Json(new JsonObject { ["code"] = codigo, ["message"] = mensagem, ["route"] = rota }, codigo == 300 ? 200 : codigo);

        static Resposta Com(Resposta r, string campo, string valor)
        {
            var corpo = JsonNode.Parse(r.Corpo).AsObject();
            corpo[campo] = valor;
            return Resposta.Json(corpo, r.Status);
        }
    }

    /// <summary>
    /// Dalvifen: GET usuarios, empresas, escolas, alunos (?hashmasterfranqueado=) answer their rows
    /// under "usuarios", "empresas" (schools too), "alunos"; GET calendario answers
    /// {"calendario": {"aulas": rows}}.
    /// </summary>
    public sealed class Dalvifen : Api
    {
        public override Resposta Responder(Pedido p)
        {
            if (p.Metodo != "GET" || p.Partes.Length != 1 || !new[] { "usuarios", "empresas", "escolas", "alunos", "calendario" }.Contains(p.Caminho))
                return Resposta.Json(new JsonObject { ["erro"] = "Recurso não encontrado" }, 404);
            var linhas = Copia(Colecao(p.Caminho));
            if (p.Caminho == "calendario") return Resposta.Json(new JsonObject { ["calendario"] = new JsonObject { ["aulas"] = linhas } });
            return Resposta.Json(new JsonObject { [p.Caminho == "escolas" ? "empresas" : p.Caminho] = linhas });
        }
    }

    /// <summary>
    /// Mercado Livre: POST oauth/token (client credentials) gives an access_token; with it, GET
    /// questions/search?seller_id=&lt;number&gt; (newest first, else 400) and GET questions/&lt;id&gt;; GET items/&lt;id&gt; gives a listing.
    /// A test gives the questions and listings: POST _teste/questions and _teste/items.
    /// </summary>
    public sealed class MercadoLivre : Api
    {
        public override Resposta Responder(Pedido p)
        {
            if (p.Metodo == "POST" && p.Caminho == "oauth/token")
            {
                // This token request checks only grant_type and the presence of client_id, and
                // never looks at client_secret, so any secret or none gets a token. The real
                // Mercado Livre token endpoint rejects client credentials whose secret does not
                // match.
                if (p.Consulta.GetValueOrDefault("grant_type") != "client_credentials" || !p.Consulta.ContainsKey("client_id"))
                    return Resposta.Json(new JsonObject { ["message"] = "invalid client_id or grant_type", ["error"] = "invalid_client", ["status"] = 400 }, 400);
                var token = new JsonObject
                {
                    ["access_token"] = "APP_USR-" + Guid.NewGuid().ToString("N"),
                    ["token_type"] = "bearer",
                    ["expires_in"] = 21600,
                    ["scope"] = "offline_access read write",
                    ["user_id"] = Proximo(),
                    ["refresh_token"] = "TG-" + Guid.NewGuid().ToString("N"),
                };
                Colecao("tokens").Add(token);
                return Resposta.Json(token.DeepClone());
            }
            if (p.Metodo != "GET") return Falha(404, "not_found");
            if (p.Parte(0) == "items" && p.Partes.Length == 2)
            {
                var item = Colecao("items").FirstOrDefault(i => Texto(i, "id") == p.Parte(1));
                return item == null ? Falha(404, "Item with id " + p.Parte(1) + " not found") : Resposta.Json(item.DeepClone());
            }
            if (p.Parte(0) != "questions" || p.Partes.Length != 2) return Falha(404, "not_found");
            if (!Colecao("tokens").Any(t => Texto(t, "access_token") == p.Consulta.GetValueOrDefault("access_token"))) return Falha(401, "invalid access token");
            var perguntas = Colecao("questions");
            if (p.Parte(1) == "search")
            {
                if (!long.TryParse(p.Consulta.GetValueOrDefault("seller_id"), out _)) return Resposta.Json(new JsonObject { ["message"] = "seller_id must be a number", ["error"] = "bad_request", ["status"] = 400 }, 400);
                // Every kept question is listed here, newest first, whatever seller_id was given.
                // The number is only checked for format and is not used to filter. There is also
                // no paging: "limit" is always 50 and "total" counts everything. The real Mercado
                // Livre search returns only that seller's questions, one page at a time.
                var lista = Copia(perguntas.OrderByDescending(q => Texto(q, "date_created")));
                return Resposta.Json(new JsonObject { ["total"] = lista.Count, ["limit"] = 50, ["questions"] = lista });
            }
            var pergunta = perguntas.FirstOrDefault(q => Texto(q, "id") == p.Parte(1));
            return pergunta == null ? Falha(404, "Question not found") : Resposta.Json(pergunta.DeepClone());
        }

        protected override JsonObject Incluida(string colecao, JsonObject linha)
        {
            if (linha["id"] == null) linha["id"] = colecao == "items" ? "MLB" + (1000000 + Proximo()) : (JsonNode)(5000000000L + Proximo());
            if (colecao == "questions" && linha["date_created"] == null) linha["date_created"] = Agora;
            return linha;
        }

        static Resposta Falha(int status, string mensagem) =>
            Resposta.Json(new JsonObject { ["message"] = mensagem, ["error"] = status == 401 ? "unauthorized" : "not_found", ["status"] = status }, status);
    }

    /// <summary>
    /// TacticUp: POST request with a player asks for a new test (test_code, status "pending");
    /// POST request with a test_code asks for its status; POST report asks for its report. Each
    /// answer carries the event as a JSON text under "response". A test concludes one with POST
    /// _teste/concluir/&lt;test_code&gt;.
    /// </summary>
    public sealed class TacticUp : Api
    {
        public override Resposta Responder(Pedido p)
        {
            var dados = p.Json as JsonObject;
            var testes = Colecao("testes");
            if (p.Metodo != "POST" || (p.Caminho != "request" && p.Caminho != "report") || dados == null)
                return Resposta.Json(new JsonObject { ["error"] = "not found" }, 404);
            string codigo = Texto(dados, "test_code");
            if (p.Caminho == "request" && string.IsNullOrEmpty(codigo))
            {
                if (!(dados["player"] is JsonObject jogador) || string.IsNullOrEmpty(Texto(jogador, "username")))
                    return Resposta.Json(new JsonObject { ["error"] = "player.username is required" }, 400);
                var novo = new JsonObject { ["test_code"] = "TU" + Proximo().ToString("D6"), ["test_status"] = "pending", ["player"] = jogador.DeepClone() };
                novo["test_url"] = p.Base + "tests/" + novo["test_code"];
                testes.Add(novo);
                return Evento("test_requested", novo);
            }
            var teste = testes.FirstOrDefault(t => Texto(t, "test_code") == codigo);
            if (teste == null) return Resposta.Texto("", 404);
            return Evento(p.Caminho == "report" ? "test_report" : "test_status", teste);
        }

        protected override Resposta Teste(Pedido p)
        {
            if (p.Parte(1) != "concluir") return null;
            var teste = Colecao("testes").FirstOrDefault(t => Texto(t, "test_code") == p.Parte(2));
            if (teste == null) return Resposta.Texto("", 404);
            teste["test_status"] = "concluded";
            return Evento("test_status", teste);
        }

        static Resposta Evento(string tipo, JsonObject teste)
        {
            var evento = new JsonObject
            {
                ["event_type"] = tipo,
                ["event_time"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture),
                ["test_code"] = Texto(teste, "test_code"),
                ["test_status"] = Texto(teste, "test_status"),
                ["test_url"] = Texto(teste, "test_url"),
            };
            return Resposta.Json(new JsonObject { ["response"] = evento.ToJsonString() });
        }
    }
}
