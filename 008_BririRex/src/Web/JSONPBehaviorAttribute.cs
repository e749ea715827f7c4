using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Web;

namespace BririRex.Web
{
    /// <summary>
    /// Comportamento de serviço JSONP: quando a requisição ao endpoint JSON (webHttp) traz o parâmetro
    /// de callback na query string (ex.: ?jsoncallback=funcao), a resposta JSON é devolvida como
    /// script "funcao(json);" para chamadas entre domínios.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class JSONPBehaviorAttribute : Attribute, IServiceBehavior
    {
        /// <summary>
        /// Nome do parâmetro da query string que traz a função de callback
        /// </summary>
        public string callbackParameter { get; set; }

        public JSONPBehaviorAttribute()
        {
            callbackParameter = "callback";
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher == null)
                    continue;
                foreach (EndpointDispatcher endpoint in dispatcher.Endpoints)
                    endpoint.DispatchRuntime.MessageInspectors.Add(new InspetorJSONP(callbackParameter));
            }
        }

        /// <summary>
        /// Envolve a resposta JSON na função de callback pedida
        /// </summary>
        private class InspetorJSONP : IDispatchMessageInspector
        {
            private readonly string parametro;

            public InspetorJSONP(string parametro)
            {
                this.parametro = parametro;
            }

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                if (request.Version != MessageVersion.None || string.IsNullOrEmpty(parametro))
                    return null;

                string query = null;
                object propriedade;
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out propriedade))
                    query = ((HttpRequestMessageProperty)propriedade).QueryString;
                if (string.IsNullOrEmpty(query) && request.Properties.Via != null)
                    query = request.Properties.Via.Query.TrimStart('?');
                if (string.IsNullOrEmpty(query))
                    return null;

                string callback = HttpUtility.ParseQueryString(query)[parametro];
                return string.IsNullOrEmpty(callback) ? null : callback;
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
                string callback = correlationState as string;
                if (callback == null || reply == null || reply.IsEmpty)
                    return;

                object propriedade;
                WebContentFormat formato = WebContentFormat.Json;
                if (reply.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out propriedade))
                    formato = ((WebBodyFormatMessageProperty)propriedade).Format;
                // só respostas JSON (ou Stream, que os serviços usam para devolver JSON pronto)
                if (formato != WebContentFormat.Json && formato != WebContentFormat.Raw)
                    return;

                HttpResponseMessageProperty resposta = new HttpResponseMessageProperty();
                if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out propriedade))
                    resposta.Headers.Add(((HttpResponseMessageProperty)propriedade).Headers);
                // o script só é executado pelo navegador quando a resposta é 200
                resposta.StatusCode = HttpStatusCode.OK;
                resposta.Headers[HttpResponseHeader.ContentType] = "application/javascript; charset=utf-8";

                MessageEncoder codificador = new WebMessageEncodingBindingElement().CreateMessageEncoderFactory().Encoder;

                MemoryStream corpo = new MemoryStream();
                codificador.WriteMessage(reply, corpo);

                byte[] script = Encoding.UTF8.GetBytes(callback + "(" + Encoding.UTF8.GetString(corpo.ToArray()) + ");");

                // a mensagem lida com um tipo de conteúdo que não é JSON nem XML é uma mensagem Raw (bytes)
                Message novo = codificador.ReadMessage(new MemoryStream(script), int.MaxValue, "application/javascript; charset=utf-8");
                novo.Properties[HttpResponseMessageProperty.Name] = resposta;

                reply = novo;
            }
        }
    }
}
