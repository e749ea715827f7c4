using System;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Xml.Linq;

namespace Host
{
    /// <summary>
    /// The JSON endpoints' WebHttpBehavior. Mono's request formatter reads a wrapped body once per
    /// parameter and fails after the first, so an operation whose wrapped body carries several
    /// parameters gets a formatter that reads the body once and hands each member to the parameter
    /// of its name; every other operation keeps Mono's formatter.
    /// </summary>
    public class ComportamentoWebHttp : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operacao, ServiceEndpoint endpoint)
        {
            var invoke = operacao.Behaviors.Find<WebInvokeAttribute>();
            if (invoke != null && (invoke.BodyStyle == WebMessageBodyStyle.Wrapped || invoke.BodyStyle == WebMessageBodyStyle.WrappedRequest) && operacao.Messages[0].Body.Parts.Count > 1)
                return new FormatadorCorpoEnvolvido(operacao.Messages[0].Body.Parts);
            return base.GetRequestDispatchFormatter(operacao, endpoint);
        }

        class FormatadorCorpoEnvolvido : IDispatchMessageFormatter
        {
            readonly MessagePartDescriptionCollection partes;

            public FormatadorCorpoEnvolvido(MessagePartDescriptionCollection partes)
            {
                this.partes = partes;
            }

            public void DeserializeRequest(Message mensagem, object[] parametros)
            {
                // The JSON body as WCF reads it: a <root> element holding one element per member.
                var corpo = XElement.Load(mensagem.GetReaderAtBodyContents());
                for (var i = 0; i < parametros.Length; i++)
                {
                    var membro = corpo.Element(partes[i].Name);
                    if (membro != null)
                        parametros[i] = new DataContractJsonSerializer(partes[i].Type, partes[i].Name).ReadObject(membro.CreateReader());
                }
            }

            public Message SerializeReply(MessageVersion versao, object[] parametros, object resultado)
            {
                // The reply is written by Mono's own reply formatter.
                throw new NotSupportedException();
            }
        }
    }
}
