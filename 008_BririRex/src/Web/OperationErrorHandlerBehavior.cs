using System;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using ZenraVel.Retornos;

namespace BririRex.Web
{
    /// <summary>
    /// Tratador de erros das operações: devolve ao chamador o erro ocorrido na operação.
    /// No endpoint JSON (webHttp) a resposta é um Retorno com Sucesso = false e a mensagem do erro;
    /// no endpoint SOAP é uma falha (fault) com a mensagem do erro.
    /// </summary>
    public class OperationErrorHandlerBehavior : IErrorHandler
    {
        /// <summary>
        /// Não encerra a sessão/canal: a resposta ao chamador é a montada em ProvideFault
        /// </summary>
        public bool HandleError(Exception error)
        {
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (error == null)
                return;

            if (version == MessageVersion.None)
            {
                Retorno retorno = new Retorno();
                retorno.Sucesso = false;
                retorno.Mensagem = error.Message;

                fault = Message.CreateMessage(version, null, retorno, new DataContractJsonSerializer(typeof(Retorno)));
                fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));

                HttpResponseMessageProperty resposta = new HttpResponseMessageProperty();
                resposta.StatusCode = HttpStatusCode.InternalServerError;
                resposta.Headers[HttpResponseHeader.ContentType] = "application/json; charset=utf-8";
                fault.Properties.Add(HttpResponseMessageProperty.Name, resposta);
            }
            else
            {
                FaultException faultException = error as FaultException;
                MessageFault messageFault = faultException != null
                    ? faultException.CreateMessageFault()
                    : MessageFault.CreateFault(version.Envelope == EnvelopeVersion.Soap11 ? new FaultCode("Server", "http://schemas.xmlsoap.org/soap/envelope/") : FaultCode.CreateReceiverFaultCode("Erro", "http://tempuri.org/"), new FaultReason(error.Message));
                fault = Message.CreateMessage(version, messageFault, faultException != null ? faultException.Action : null);
            }
        }
    }
}
