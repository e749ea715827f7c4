/*
 * Adds CORS response headers to a WCF service by attaching a message inspector to every endpoint
 * when the host opens. For each request, the inspector keeps the Origin and
 * Access-Control-Request-Headers values as correlation state. On the reply, it checks that origin
 * against the configured domains. When the list holds "*" or the origin matches, it writes
 * Access-Control-Allow-Origin and a fixed method list into the HTTP response property, and also
 * Access-Control-Allow-Headers when allowAllHeaders is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace BririRex.Web
{
    /// <summary>
    /// Comportamento de serviço CORS: acrescenta às respostas os cabeçalhos Access-Control-* que
    /// liberam as chamadas vindas dos domínios permitidos ("*" libera qualquer origem).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AllowedDomainsAttribute : Attribute, IServiceBehavior
    {
        /// <summary>
        /// Domínios (origens) permitidos
        /// </summary>
        public string[] domains { get; set; }

        /// <summary>
        /// Libera qualquer cabeçalho pedido pelo navegador
        /// </summary>
        public bool allowAllHeaders { get; set; }

        /// <summary>
        /// Starting from an empty array means an attribute applied without domains adds no CORS
        /// headers to any reply, because no origin can match an empty list.
        /// </summary>
        public AllowedDomainsAttribute()
        {
            domains = new string[0];
        }

        /// <summary>
        /// Nothing is checked here, so an empty or null domains list still lets the host open.
        /// </summary>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Runs once while the host opens. Each inspector keeps the values it receives here, so
        /// assigning new values to the properties afterwards does not reach it.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                // Other ChannelDispatcherBase kinds have no Endpoints collection to hook, so they
                // are skipped.
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher == null)
                    continue;
                // Every endpoint gets its own inspector. A null domains is replaced by an empty
                // array, so the inspector never holds null.
                foreach (EndpointDispatcher endpoint in dispatcher.Endpoints)
                    endpoint.DispatchRuntime.MessageInspectors.Add(new InspetorCors(domains ?? new string[0], allowAllHeaders));
            }
        }

        /// <summary>
        /// Guarda a origem e os cabeçalhos pedidos e os devolve liberados na resposta
        /// </summary>
        private class InspetorCors : IDispatchMessageInspector
        {
            private readonly string[] dominios;
            private readonly bool todosCabecalhos;

            public InspetorCors(string[] dominios, bool todosCabecalhos)
            {
                this.dominios = dominios;
                this.todosCabecalhos = todosCabecalhos;
            }

            /// <summary>
            /// The returned object comes back as correlationState in BeforeSendReply for the same
            /// call, which pairs each reply with its own request's headers.
            /// </summary>
            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                object propriedade;
                // Without an HTTP request property there is no Origin to read. Returning null
                // makes BeforeSendReply return early and add nothing.
                if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out propriedade))
                    return null;

                HttpRequestMessageProperty requisicao = (HttpRequestMessageProperty)propriedade;
                // Either header may be absent, so either element can be null. BeforeSendReply
                // treats a missing origin as no match and a missing header list as "*".
                return new string[] { requisicao.Headers["Origin"], requisicao.Headers["Access-Control-Request-Headers"] };
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
                string[] pedido = correlationState as string[];
                // A null reply, as with one-way operations, or missing request state leaves
                // nothing to attach headers to.
                if (reply == null || pedido == null)
                    return;

                // Example: domains {"portal/"} and Origin "PORTAL" match, because trailing slashes
                // are trimmed and case is ignored. The origin is then echoed back exactly as the
                // browser sent it.
                string origem = pedido[0];
                string liberada = null;
                // "*" anywhere in the list wins over any comparison and is sent even when the
                // request had no Origin. The entry must be exactly "*", with no spaces.
                if (dominios.Contains("*"))
                    liberada = "*";
                else if (!string.IsNullOrEmpty(origem) && dominios.Any(d => string.Equals(d.TrimEnd('/'), origem.TrimEnd('/'), StringComparison.OrdinalIgnoreCase)))
                    liberada = origem;
                // An origin that matches nothing gets no CORS headers at all, so the browser
                // refuses the cross-origin response.
                if (liberada == null)
                    return;

                object propriedade;
                HttpResponseMessageProperty resposta;
                // Reuses an existing response property so that headers or a status already set on
                // the reply are kept. A new property is added only when none exists.
                if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out propriedade))
                    resposta = (HttpResponseMessageProperty)propriedade;
                else
                {
                    resposta = new HttpResponseMessageProperty();
                    reply.Properties.Add(HttpResponseMessageProperty.Name, resposta);
                }

                resposta.Headers["Access-Control-Allow-Origin"] = liberada;
                resposta.Headers["Access-Control-Allow-Methods"] = "GET, POST, PUT, DELETE, OPTIONS";
                // With allowAllHeaders, the requested header list is echoed back unchanged. If the
                // preflight named no headers, "*" is sent instead.
                if (todosCabecalhos)
                    resposta.Headers["Access-Control-Allow-Headers"] = string.IsNullOrEmpty(pedido[1]) ? "*" : pedido[1];
            }
        }
    }
}
