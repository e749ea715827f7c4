// The two billing gateways, as plain stand-ins (see Programa.cs): customers and charges are created
// with an id and stay unpaid (overdue once their due date has passed); only a test's own call,
// POST _teste/pagar/<id>, pays one. Nothing here reaches a bank.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>
    /// Asaas: customers (GET ?cpfCnpj=, POST) and payments (POST; GET ?customer=; GET, PUT, DELETE
    /// &lt;id&gt;; GET &lt;id&gt;/status; POST &lt;id&gt;/receiveInCash). Errors answer 400/404 with
    /// {"errors": [{"code", "description"}]}.
    /// </summary>
    public sealed class Asaas : Api
    {
        public override Resposta Responder(Pedido p)
        {
            string recurso = p.Parte(0), id = p.Parte(1), acao = p.Parte(2);
            var clientes = Colecao("customers");
            var cobrancas = Colecao("payments");

            if (recurso == "customers" && id == null && p.Metodo == "GET")
            {
                p.Consulta.TryGetValue("cpfCnpj", out var documento);
                return Lista(clientes.Where(c => documento == null || Digitos(Texto(c, "cpfCnpj")) == Digitos(documento)));
            }
            if (recurso == "customers" && id == null && p.Metodo == "POST")
            {
                var dados = p.Json as JsonObject;
                if (string.IsNullOrWhiteSpace(Texto(dados, "name"))) return Falha(400, "invalid_name", "O nome do cliente deve ser informado.");
                int tamanho = Digitos(Texto(dados, "cpfCnpj")).Length;
                // Only the count of digits is checked here, 11 or 14; the real service also
                // rejects a CPF or CNPJ whose check digits do not match, so a made-up number of
                // the right length passes only in this stub.
                if (tamanho != 11 && tamanho != 14) return Falha(400, "invalid_cpfCnpj", "O CPF/CNPJ informado é inválido.");
                var cliente = (JsonObject)dados.DeepClone();
                cliente["object"] = "customer";
                cliente["id"] = "cus_" + Proximo().ToString("D12");
                cliente["dateCreated"] = Hoje;
                clientes.Add(cliente);
                return Resposta.Json(cliente.DeepClone());
            }
            if (recurso != "payments") return Falha(404, "not_found", "Recurso não encontrado.");

            if (id == null && p.Metodo == "GET")
            {
                p.Consulta.TryGetValue("customer", out var cliente);
                int limite = p.Consulta.TryGetValue("limit", out var l) && int.TryParse(l, out var n) ? n : 10;
                return Lista(cobrancas.Where(c => (string.IsNullOrEmpty(cliente) || Texto(c, "customer") == cliente) && Texto(c, "deleted") != "true").Take(limite).Select(Atual));
            }
            if (id == null && p.Metodo == "POST")
            {
                var dados = p.Json as JsonObject;
                if (!clientes.Any(c => Texto(c, "id") == Texto(dados, "customer"))) return Falha(400, "invalid_customer", "Cliente inexistente ou não informado.");
                if (!new[] { "BOLETO", "CREDIT_CARD", "PIX", "UNDEFINED" }.Contains(Texto(dados, "billingType"))) return Falha(400, "invalid_billingType", "Forma de pagamento inválida.");
                if (Numero(dados, "value") <= 0) return Falha(400, "invalid_value", "O valor da cobrança deve ser maior que zero.");
                if (!DateTime.TryParseExact(Texto(dados, "dueDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) return Falha(400, "invalid_dueDate", "Data de vencimento inválida.");
                var cobranca = (JsonObject)dados.DeepClone();
                string novo = "pay_" + Proximo().ToString("D12");
                cobranca["object"] = "payment";
                cobranca["id"] = novo;
                cobranca["dateCreated"] = Hoje;
                cobranca["status"] = "PENDING";
                cobranca["paymentDate"] = null;
                cobranca["deleted"] = false;
                cobranca["bankSlipUrl"] = p.Base + "b/" + novo;
                cobrancas.Add(cobranca);
                return Resposta.Json(Atual(cobranca));
            }

            var achada = cobrancas.FirstOrDefault(c => Texto(c, "id") == id);
            if (achada == null) return Falha(404, "invalid_object", "Cobrança " + id + " não encontrada.");
            string status = Texto(Atual(achada), "status");
            bool aberta = (status == "PENDING" || status == "OVERDUE") && Texto(achada, "deleted") != "true";

            if (acao == null && p.Metodo == "GET") return Resposta.Json(Atual(achada));
            if (acao == "status" && p.Metodo == "GET") return Resposta.Json(new JsonObject { ["status"] = status });
            if (acao == null && p.Metodo == "PUT")
            {
                if (!aberta) return Falha(400, "invalid_action", "Só é possível alterar cobranças aguardando pagamento.");
                var dados = p.Json as JsonObject;
                if (dados == null) return Falha(400, "invalid_object", "Corpo JSON esperado.");
                if (dados["value"] != null && Numero(dados, "value") <= 0) return Falha(400, "invalid_value", "O valor da cobrança deve ser maior que zero.");
                foreach (var campo in new[] { "value", "dueDate", "description", "billingType", "externalReference" })
                    if (dados[campo] != null) achada[campo] = dados[campo].DeepClone();
                return Resposta.Json(Atual(achada));
            }
            if (acao == null && p.Metodo == "DELETE")
            {
                if (!aberta) return Falha(400, "invalid_action", "Só é possível remover cobranças aguardando pagamento.");
                achada["deleted"] = true;
                return Resposta.Json(new JsonObject { ["deleted"] = true, ["id"] = id });
            }
            if (acao == "receiveInCash" && p.Metodo == "POST")
            {
                if (!aberta) return Falha(400, "invalid_action", "Esta cobrança não está aguardando pagamento.");
                var dados = p.Json as JsonObject;
                achada["status"] = "RECEIVED_IN_CASH";
                achada["paymentDate"] = Texto(dados, "paymentDate") ?? Hoje;
                if (dados?["value"] != null) achada["value"] = dados["value"].DeepClone();
                return Resposta.Json(Atual(achada));
            }
            return Falha(404, "not_found", "Recurso não encontrado.");
        }

        /// <summary>POST _teste/pagar/&lt;id&gt;: the customer paid the charge today.</summary>
        protected override Resposta Teste(Pedido p)
        {
            if (p.Parte(1) != "pagar") return null;
            var cobranca = Colecao("payments").FirstOrDefault(c => Texto(c, "id") == p.Parte(2));
            if (cobranca == null) return Falha(404, "invalid_object", "Cobrança não encontrada.");
            cobranca["status"] = "RECEIVED";
            cobranca["paymentDate"] = Hoje;
            return Resposta.Json(Atual(cobranca));
        }

        /// <summary>The charge as it stands today: a pending one past its due date is overdue.</summary>
        static JsonObject Atual(JsonObject cobranca)
        {
            var copia = (JsonObject)cobranca.DeepClone();
            if (Texto(copia, "status") == "PENDING" && string.CompareOrdinal(Texto(copia, "dueDate"), Hoje) < 0) copia["status"] = "OVERDUE";
            return copia;
        }

        static Resposta Lista(System.Collections.Generic.IEnumerable<JsonObject> linhas)
        {
            var dados = Copia(linhas);
            // hasMore, limit and offset are fixed here (false, 100, 0) whatever was asked, and the
            // customer listing applies no limit at all; the real Asaas API reports the limit and
            // offset of the request and sets hasMore when more rows remain.
            return Resposta.Json(new JsonObject { ["object"] = "list", ["hasMore"] = false, ["totalCount"] = dados.Count, ["limit"] = 100, ["offset"] = 0, ["data"] = dados });
        }

        static Resposta Falha(int status, string codigo, string descricao) =>
            Resposta.Json(new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["code"] = codigo, ["description"] = descricao }) }, status);
    }

    /// <summary>
    /// BS2: a token (POST with grant_type=password, at the prefix itself or at auth/oauth/v2/token),
    /// then, with "Authorization: Bearer &lt;token&gt;", under pj/forintegration/cobranca/v1/boletos:
    /// POST simplificado, GET ?seuNumero=, GET &lt;id&gt;, GET &lt;id&gt;/imprimivel (PDF), POST
    /// &lt;id&gt;/solicitacoes/cancelamentos. Errors answer [{"codigo", "descricao"}]. A slip's status
    /// is 1 open, 2 overdue, 3 cancelled, 4 paid.
    /// </summary>
    public sealed class Bs2 : Api
    {
        const string Boletos = "pj/forintegration/cobranca/v1/boletos";
        long nossoNumero = 10000000;

        public override Resposta Responder(Pedido p)
        {
            // The password grant is accepted on grant_type=password and an Authorization header
            // that merely starts with Basic; neither the credentials in that header nor the
            // username and password in the form are verified, as the real BS2 token service would
            // do.
            if (p.Metodo == "POST" && (p.Caminho == "" || p.Caminho == "auth/oauth/v2/token"))
            {
                var form = p.Formulario();
                if (!form.TryGetValue("grant_type", out var tipo) || tipo != "password" || p.Cabecalho("Authorization")?.StartsWith("Basic", StringComparison.OrdinalIgnoreCase) != true)
                    return Resposta.Json(new JsonObject { ["error"] = "invalid_request", ["error_description"] = "grant_type=password e Authorization Basic são obrigatórios" }, 400);
                var token = new JsonObject
                {
                    ["access_token"] = Guid.NewGuid().ToString("N"),
                    ["token_type"] = "Bearer",
                    ["expires_in"] = "3600",
                    ["refresh_token"] = Guid.NewGuid().ToString("N"),
                    ["scope"] = form.TryGetValue("scope", out var escopo) ? escopo : "forintegration",
                };
                Colecao("tokens").Add(token);
                return Resposta.Json(token.DeepClone());
            }
            // Nothing here ages or removes a token, so every token issued stays accepted even
            // after the 3600 seconds its expires_in announces, unlike a real OAuth token.
            if (!Colecao("tokens").Any(t => Texto(t, "access_token") == p.Portador())) return Falha(401, "Token de acesso inválido.");
            if (!p.Caminho.StartsWith(Boletos)) return Falha(404, "Recurso não encontrado.");
            var resto = p.Partes.Skip(Boletos.Split('/').Length).ToArray();
            var boletos = Colecao("boletos");

            if (resto.Length == 0 && p.Metodo == "GET")
            {
                p.Consulta.TryGetValue("seuNumero", out var seu);
                var itens = boletos.Where(b => seu == null || Texto(b, "seuNumero") == seu).Select(b => (JsonNode)new JsonObject { ["item"] = Atual(b) }).ToArray();
                return Resposta.Json(new JsonObject { ["total"] = itens.Length.ToString(), ["itens"] = new JsonArray(itens) });
            }
            if (resto.Length == 1 && resto[0] == "simplificado" && p.Metodo == "POST")
            {
                var dados = p.Json as JsonObject;
                if (string.IsNullOrWhiteSpace(Texto(dados, "seuNumero"))) return Falha(400, "seuNumero é obrigatório.");
                if (Numero(dados, "valor") <= 0) return Falha(400, "valor deve ser maior que zero.");
                if (!DateTime.TryParse(Texto(dados, "vencimento"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var vencimento)) return Falha(400, "vencimento inválido.");
                var cliente = dados["cliente"];
                if (string.IsNullOrWhiteSpace(Texto(cliente, "nome")) || Digitos(Texto(cliente, "documento")).Length == 0) return Falha(400, "cliente.nome e cliente.documento são obrigatórios.");
                long numero = ++nossoNumero;
                string valor = ((long)Math.Round(Numero(dados, "valor") * 100)).ToString("D10");
                string campos = "2189" + ((vencimento.Date - new DateTime(1997, 10, 7)).Days % 10000).ToString("D4") + valor + numero.ToString("D25");
                int soma = 0;
                for (int i = campos.Length - 1, peso = 2; i >= 0; i--, peso = peso == 9 ? 2 : peso + 1) soma += (campos[i] - '0') * peso;
                int dv = 11 - soma % 11;
                string barras = campos.Insert(4, (dv == 0 || dv > 9 ? 1 : dv).ToString());
                // linhaDigitavel is only the 44 barcode digits reordered (bank and currency, then
                // the 25-digit free field, then check digit, due-date factor and value); a real
                // typed line under the FEBRABAN layout also carries a mod-10 check digit after
                // each of its first three fields, 47 digits in all, so this one will not pass a
                // validator of that format.
                var boleto = new JsonObject
                {
                    ["id"] = Guid.NewGuid().ToString(),
                    ["nossoNumero"] = numero,
                    ["seuNumero"] = Texto(dados, "seuNumero"),
                    ["valor"] = Numero(dados, "valor"),
                    ["valorPago"] = null,
                    ["valorLiquidado"] = null,
                    ["vencimento"] = vencimento.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ["emissao"] = Agora,
                    ["pagamento"] = null,
                    ["cancelamento"] = null,
                    ["codigoBarras"] = barras,
                    ["linhaDigitavel"] = barras.Substring(0, 4) + barras.Substring(19) + barras.Substring(4, 15),
                    ["status"] = 1,
                    ["cliente"] = cliente.DeepClone(),
                };
                boletos.Add(boleto);
                return Resposta.Json(Atual(boleto));
            }
            var achado = resto.Length > 0 ? boletos.FirstOrDefault(b => Texto(b, "id") == resto[0]) : null;
            if (achado == null) return Falha(404, "Boleto não encontrado.");
            var atual = Atual(achado);
            if (resto.Length == 1 && p.Metodo == "GET")
            {
                // One slip: its fields, and the same under "item" as the listing gives them.
                var um = (JsonObject)atual.DeepClone();
                um["item"] = atual;
                return Resposta.Json(um);
            }
            if (resto.Length == 2 && resto[1] == "imprimivel" && p.Metodo == "GET")
                return new Resposta { Tipo = "application/pdf", Corpo = Pdf(atual) };
            if (resto.Length == 3 && resto[1] == "solicitacoes" && resto[2] == "cancelamentos" && p.Metodo == "POST")
            {
                if ((int)atual["status"] > 2) return Falha(400, "Só é possível cancelar boletos em aberto ou vencidos.");
                achado["status"] = 3;
                achado["cancelamento"] = Agora;
                return Resposta.Json(new JsonObject { ["solicitacaoId"] = Guid.NewGuid().ToString() });
            }
            return Falha(404, "Recurso não encontrado.");
        }

        /// <summary>POST _teste/pagar/&lt;id&gt;: the slip was paid today.</summary>
        protected override Resposta Teste(Pedido p)
        {
            if (p.Parte(1) != "pagar") return null;
            var boleto = Colecao("boletos").FirstOrDefault(b => Texto(b, "id") == p.Parte(2));
            if (boleto == null) return Falha(404, "Boleto não encontrado.");
            boleto["status"] = 4;
            boleto["pagamento"] = Agora;
            boleto["valorPago"] = boleto["valor"].DeepClone();
            boleto["valorLiquidado"] = boleto["valor"].DeepClone();
            return Resposta.Json(Atual(boleto));
        }

        static JsonObject Atual(JsonObject boleto)
        {
            var copia = (JsonObject)boleto.DeepClone();
            if ((int)copia["status"] == 1 && string.CompareOrdinal(Texto(copia, "vencimento"), Hoje) < 0) copia["status"] = 2;
            return copia;
        }

        static Resposta Falha(int status, string descricao) =>
            Resposta.Json(new JsonArray(new JsonObject { ["codigo"] = status.ToString(), ["descricao"] = descricao }), status);

        /// <summary>A one-page PDF with the slip's data.</summary>
        static byte[] Pdf(JsonObject b)
        {
            var linhas = new[] { "Boleto " + Texto(b, "nossoNumero"), "Seu numero: " + Texto(b, "seuNumero"), "Valor: " + Texto(b, "valor"), "Vencimento: " + Texto(b, "vencimento"), Texto(b, "linhaDigitavel") };
            var texto = new StringBuilder("BT /F1 12 Tf 50 780 Td 16 TL");
            foreach (var l in linhas) texto.Append(" (" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
            texto.Append(" ET");
            var objetos = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + texto.Length + " >>\nstream\n" + texto + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new int[objetos.Length];
            for (int i = 0; i < objetos.Length; i++)
            {
                posicoes[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objetos.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var pos in posicoes) pdf.Append(pos.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objetos.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
