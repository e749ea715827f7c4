/*
 * Connects sales to the Asaas payment API. It finds or creates customers by CPF/CNPJ, issues
 * boletos, lists and queries them, updates and deletes them, and marks them as received in cash.
 * Each method that calls the API first gets the base URL, user agent and token from
 * AutenticacaoAsaasToken. It then builds a new RestSharp client with the same three headers, runs
 * the request synchronously and maps the JSON reply into a Retorno wrapper, a bool or a string.
 * CriarClienteAsaas calls ObterClienteAsaas before posting, so a customer is only created when the
 * lookup by CPF/CNPJ returns no id. Before every request the process-wide ServicePointManager
 * protocol setting is assigned; no instance state is kept.
 */
using System.Threading.Tasks;
using BelreVik.Base;
using WellaNix.Sports;
using System.Collections.Generic;
using ZenraVel.Retornos;
using QualeMex.IntegracaoSports.Asaas;
using Newtonsoft.Json;
using RestSharp;
using System.Net;
using System.Configuration;
using System;

namespace BelreVik.IntegracaoSports.Asaas
{
    /// <summary>
    /// Declares no fields, so an instance carries nothing between calls. Every request method reads
    /// configuration and creates its own client each time.
    /// </summary>
    public class IntegracaoSportsAsaasRepositorio : BaseRepositorio<VendaSports>
    {
        /// <summary>
        /// Returns a Retorno whose Data is a customer id, either an existing one or one just
        /// created. Example: if the lookup finds id "cus_1" for the given cpfCnpj, no POST is sent
        /// and Data is "cus_1". If a POST answers 200, Data is the new id. If a non-200 reply
        /// carries a body, Mensagem gets the first error description. A 200 reply whose body
        /// deserializes to null leaves Retorno at its defaults.
        /// </summary>
        public async Task<Retorno> CriarClienteAsaas(DadosClienteAsaasDTO cliente)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno retorno = new Retorno();

            //verificar se ja existe o cliente
            string _idCliente = await ObterClienteAsaas(cliente.cpfCnpj);

            // An empty or null id covers three cases: no match, a non-200 lookup, or a null body.
            // All three lead to a create attempt.
            if (string.IsNullOrEmpty(_idCliente))
            {
                string json_cliente; 

                //serializar os dados para JSON
                json_cliente = await Task.Run(() =>
                {
                    return JsonConvert.SerializeObject(cliente);
                });

                // This assignment is process-wide. It enables TLS 1.0, 1.1 and 1.2 for every
                // ServicePointManager connection in the process, not only this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                var client = new RestClient(AutenticacaoAsaas.Url + "customers");
                // RestSharp passes -1 through to the underlying request as an infinite timeout.
                // The call waits until the server answers or the connection fails.
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
                // The API token goes in a custom access_token header, not in an Authorization
                // header.
                request.AddHeader("access_token", AutenticacaoAsaas.Token);
                // The serialized DTO is sent as the raw body. The parameter name
                // "application/json" doubles as the body content type.
                request.AddParameter("application/json", json_cliente, ParameterType.RequestBody);
                // Execute is synchronous, so the thread blocks here until the reply arrives. The
                // JSON serialization above is the only awaited step.
                IRestResponse response = client.Execute(request);

                // Only a 200 status counts as success; any other code, including other 2xx codes,
                // falls to the error branch.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    ResponseDataAsaas response_data = JsonConvert.DeserializeObject<ResponseDataAsaas>(response.Content);

                    if (response_data != null)
                    {
                        retorno.Sucesso = true;
                        retorno.Data = response_data.id;
                    }
                }
                else if (response != null)
                {
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        // Error replies are parsed with the same ResponseAsaas shape as list
                        // replies. Only the first entry of errors is turned into the message.
                        ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                        if (response_asaas != null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = response_asaas.errors[0].description;
                        }
                    }
                }
            }
            else
            {
                retorno.Sucesso = true;
                retorno.Data = _idCliente;
            }

            return retorno;
        }

        /// <summary>
        /// Posts a new payment built from the DTO. On a 200 reply, Data holds the whole
        /// deserialized ResponseDataAsaas, not only its id as CriarClienteAsaas does, so callers
        /// can read fields such as the id and the slip URL.
        /// </summary>
        public async Task<Retorno> EmitirBoletoAsaas(DadosBoletoAsaasDTO boleto)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno retorno = new Retorno();

            string json_cliente;

            //serializar os dados para JSON
            json_cliente = await Task.Run(() =>
            {
                return JsonConvert.SerializeObject(boleto);
            });

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            request.AddParameter("application/json", json_cliente, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                ResponseDataAsaas response_data = JsonConvert.DeserializeObject<ResponseDataAsaas>(response.Content);

                // Sucesso is set without a null check on the deserialized object, unlike the
                // customer branch.
                retorno.Sucesso = true;
                retorno.Data = response_data;
            }
            else if (response != null)
            {
                if (!string.IsNullOrEmpty(response.Content))
                {
                    ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                    if (response_asaas != null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = response_asaas.errors[0].description;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Lists the customer's payments and keeps only boletos linked to one sale. Data starts as
        /// an empty list, so callers always get a list, and Sucesso becomes true only when at least
        /// one payment matches. Example: of three payments, two carry externalReference equal to
        /// idVenda, but one of those has another billingType. The result holds one BoletoAsaasDTO.
        /// </summary>
        public async Task<Retorno<List<BoletoAsaasDTO>>> ConsultarBoletoAsaas(string customer_id, string idVenda)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno<List<BoletoAsaasDTO>> retorno = new Retorno<List<BoletoAsaasDTO>>();
            retorno.Data = new List<BoletoAsaasDTO>();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The customer id is appended to the query without encoding. limit=100 requests a
            // single page, and no further pages are requested, so payments beyond that page are
            // never examined.
            var client = new RestClient(AutenticacaoAsaas.Url + "payments?limit=100&customer=" + customer_id);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                //deserializar o retorno JSON para objeto do C#
                ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                if (response_asaas != null)
                {
                    for (int i = 0; i < response_asaas.data.Count; i++)
                    {
                        ResponseDataAsaas item_boleto = response_asaas.data[i];

                        // The null check must come first because Equals on a null
                        // externalReference would throw. Both comparisons are ordinal and
                        // case-sensitive.
                        if (item_boleto.externalReference != null && 
                            item_boleto.externalReference.Equals(idVenda) &&
                            item_boleto.billingType.Equals("BOLETO"))
                        {
                            retorno.Sucesso = true;

                            // The date strings are parsed with Convert.ToDateTime under the
                            // current culture. An empty paymentDate becomes null, which marks an
                            // unpaid slip.
                            BoletoAsaasDTO dadosBoleto = new BoletoAsaasDTO
                            {
                                IdVenda = idVenda,
                                IdBoletoAsaas = item_boleto.id,
                                Status = item_boleto.status,
                                Valor = item_boleto.value,
                                Vencimento = Convert.ToDateTime(item_boleto.dueDate),
                                Geracao = Convert.ToDateTime(item_boleto.dateCreated),
                                Pagamento = !string.IsNullOrEmpty(item_boleto.paymentDate) ? Convert.ToDateTime(item_boleto.paymentDate) : (DateTime?)null,
                                Imagem = item_boleto.bankSlipUrl,
                                Observacao = item_boleto.description
                            };

                            retorno.Data.Add(dadosBoleto);
                        }
                    }
                }
            }
            else if (response != null)
            {
                if (!string.IsNullOrEmpty(response.Content))
                {
                    ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                    if (response_asaas != null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = response_asaas.errors[0].description;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Calls the status sub-resource of one payment. Data is a ResponseDataAsaas filled only
        /// with the fields that endpoint returns. Any non-200 reply, with or without a body, gives
        /// a fixed message naming the code.
        /// </summary>
        public async Task<Retorno<ResponseDataAsaas>> ConsultarStatusBoletoAsaas(string codigo_boleto)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno<ResponseDataAsaas> retorno = new Retorno<ResponseDataAsaas>();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments/" + codigo_boleto + "/status");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                //deserializar o retorno JSON para objeto do C#
                ResponseDataAsaas response_data= JsonConvert.DeserializeObject<ResponseDataAsaas>(response.Content);

                retorno.Sucesso = true;
                retorno.Data = response_data;
            }
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Não foi possível obter o status do código: " + codigo_boleto; 
            }

            return retorno;
        }

        /// <summary>
        /// This overload fetches one payment by its code rather than filtering a customer's list.
        /// That gives three outcomes: a mapped DTO, the API's first error description, or "Dados
        /// não encontrados" when the failed reply has no body.
        /// </summary>
        public async Task<Retorno<BoletoAsaasDTO>> ConsultarBoletoAsaas(string codigo_boleto)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno<BoletoAsaasDTO> retorno = new Retorno<BoletoAsaasDTO>();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments/" + codigo_boleto);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                ResponseDataAsaas response_data = JsonConvert.DeserializeObject<ResponseDataAsaas>(response.Content);

                if (response_data != null)
                {
                    retorno.Sucesso = true;

                    BoletoAsaasDTO dadosBoleto = new BoletoAsaasDTO
                    {
                        IdVenda = null,
                        IdBoletoAsaas = response_data.id,
                        Status = response_data.deleted.GetValueOrDefault() ? "DELETED" : response_data.status,
                        Valor = response_data.value,
                        Vencimento = Convert.ToDateTime(response_data.dueDate),
                        Geracao = Convert.ToDateTime(response_data.dateCreated),
                        Pagamento = !string.IsNullOrEmpty(response_data.paymentDate) ? Convert.ToDateTime(response_data.paymentDate) : (DateTime?)null,
                        Imagem = response_data.bankSlipUrl,
                        Observacao = response_data.description
                    };

                    retorno.Data = dadosBoleto;
                }
            }
            else if (response != null && !string.IsNullOrEmpty(response.Content))
            {
                ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                if (response_asaas != null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = response_asaas.errors[0].description;
                }
            }
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Dados não encontrados";
            }

            return retorno;
        }

        /// <summary>
        /// Sends the DTO as a PUT to the payment's URL to change an issued boleto. On 200 the reply
        /// body is not read, and only Sucesso is set.
        /// </summary>
        public async Task<Retorno> AtualizarBoletoAsaas(string codigo_boleto, DadosBoletoAsaasDTO boleto)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno retorno = new Retorno();

            string json_cliente;

            //serializar os dados para JSON
            json_cliente = await Task.Run(() =>
            {
                return JsonConvert.SerializeObject(boleto);
            });

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments/" + codigo_boleto);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            request.AddParameter("application/json", json_cliente, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                retorno.Sucesso = true;
            }
            else if (response != null && !string.IsNullOrEmpty(response.Content))
            {
                ResponseAsaas response_data = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                if (response_data != null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = response_data.errors[0].description;
                }
            }
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Dados não encontrados";
            }

            return retorno;
        }

        /// <summary>
        /// Looks up a customer by CPF/CNPJ and returns the id of the first entry in data. It
        /// returns null when the list is empty, the status is not 200 or the body is null. The
        /// document is placed unencoded in the query string.
        /// </summary>
        private async Task<string> ObterClienteAsaas(string cpf_cnpj)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            string _idCliente = null;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "customers?cpfCnpj=" + cpf_cnpj);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                ResponseAsaas response_asaas = JsonConvert.DeserializeObject<ResponseAsaas>(response.Content);

                if (response_asaas != null)
                {
                    if (response_asaas.data.Count > 0)
                    { 
                        // If several customers share the document, the first one listed is used.
                        _idCliente = response_asaas.data[0].id;
                    }
                }
            }

            return _idCliente;
        }

        /// <summary>
        /// Deletes a payment and returns true only when the reply is 200 and its deleted flag is
        /// true. Every other outcome gives false, with no message.
        /// </summary>
        public async Task<bool> CancelarBoletoAsaas(string codigo_boleto)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            bool _retorno = false;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments/" + codigo_boleto);
            client.Timeout = -1;
            var request = new RestRequest(Method.DELETE);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                ResponseDataAsaas response_data = JsonConvert.DeserializeObject<ResponseDataAsaas>(response.Content);

                if (response_data.deleted.GetValueOrDefault())
                {
                    _retorno = true;
                }
            }

            return _retorno;
        }

        /// <summary>
        /// Posts the cash-receipt data to the payment's receiveInCash action. Only the status code
        /// is checked: 200 means success, and any other code gives a fixed message without reading
        /// the reply body.
        /// </summary>
        public async Task<Retorno> ReceberEmDinheiroAsaas(string codigo_boleto, DadosReceiveInCash dados)
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = AutenticacaoAsaasToken();

            Retorno retorno = new Retorno();

            string cliente;

            //serializar os dados para JSON
            cliente = await Task.Run(() =>
            {
                return JsonConvert.SerializeObject(dados);
            });

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var client = new RestClient(AutenticacaoAsaas.Url + "payments/" + codigo_boleto + "/receiveInCash");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("User-Agent", AutenticacaoAsaas.UsuarioAgente);
            request.AddHeader("access_token", AutenticacaoAsaas.Token);
            request.AddParameter("application/json", cliente, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                retorno.Sucesso = true;
            }
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar boleto para PAGO na plataforma ASAAS.";
            }

            return retorno;
        }

        /// <summary>
        /// Reads the three app settings on each call, so configuration changes apply from the next
        /// request without caching. A missing key yields null in that property. Url is joined
        /// directly to paths like "payments", so it must end with a slash. Otherwise the segment is
        /// glued onto the last part of the base path.
        /// </summary>
        public AutenticacaoAsaasDTO AutenticacaoAsaasToken()
        {
            AutenticacaoAsaasDTO AutenticacaoAsaas = new AutenticacaoAsaasDTO
            {
                UsuarioAgente = ConfigurationManager.AppSettings["UsuarioAgenteAsaas"],
                Url = ConfigurationManager.AppSettings["URLBaseAsaas"],
                Token = ConfigurationManager.AppSettings["TokenAsaas"]
            };

            return AutenticacaoAsaas;
        }
    }
}
