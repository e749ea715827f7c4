/*
 * Turns a Retorno<T> into the body of a WCF web response. The four RetornoJson overloads do the
 * same thing for different T: Json.NET serializes the whole object, the response content type is
 * set to UTF-8 JSON, and the UTF-8 bytes are returned in a MemoryStream positioned at the start.
 * Each method reads WebOperationContext.Current, so it only works inside a web operation call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Web;
using System.Text;

namespace ZenraVel.Retornos
{
    public class RetornoJsonApp
    {
        public static Stream RetornoJson(ZenraVel.Retornos.Retorno<IDictionary<string, object>> resposta)
        {
            var Resposta = JsonConvert.SerializeObject(resposta);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";

            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Resposta));
        }

        public static Stream RetornoJson(ZenraVel.Retornos.Retorno<List<Object>> resposta)
        {
            var Resposta = JsonConvert.SerializeObject(resposta);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";

            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Resposta));
        }

        public static Stream RetornoJson(ZenraVel.Retornos.Retorno<string> resposta)
        {
            var Resposta = JsonConvert.SerializeObject(resposta);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";

            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Resposta));
        }

        public static Stream RetornoJson(ZenraVel.Retornos.Retorno<object> resposta)
        {
            var Resposta = JsonConvert.SerializeObject(resposta);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";

            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Resposta));
        }

        /// <summary>
        /// Unlike RetornoJson, only resposta.Data is written, with no serialization and no wrapper,
        /// so the caller must pass text that is already JSON; a null Data makes GetBytes throw.
        /// </summary>
        public static Stream RetornoJsonString(ZenraVel.Retornos.Retorno<string> resposta)
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";

            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(resposta.Data));
        }
    }
}
