/*
 * Runs two theories over every service name from Host.Servidor.Servicos(). One calls an operation
 * through a SOAP channel built at run time for the service's contract type; the other calls one
 * over the JSON endpoint. Contrato finds the single ServiceContract interface, Operacao picks the
 * operation, and Simples and Valor decide which parameters can be filled and with what. Replies
 * are checked only for being present or for starting as a JSON object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

namespace Enterprise.Tests.Host
{
    /// <summary>
    /// Every service the Host serves answers one of its own operations over SOAP and one over JSON
    /// (a WebGet at its UriTemplate, or a POST to the operation's name where the contract has none).
    /// </summary>
    [Collection("Servidor")]
    public class ServicosRespondemTests
    {
        public ServicosRespondemTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Each key becomes one test case and also serves as the relative address of the service.
        /// </summary>
        public static IEnumerable<object[]> Servicos()
        {
            return global::Host.Servidor.Servicos().Keys.Select(k => new object[] { k });
        }

        /// <summary>
        /// The services that have an operation this test calls over JSON: a WebGet, or a POST of one
        /// parameter.
        /// </summary>
        public static IEnumerable<object[]> ServicosJson()
        {
            // Services with neither a WebGet nor a one-parameter operation are left out, so the
            // JSON theory's First in the POST branch always finds an operation.
            return global::Host.Servidor.Servicos().Keys
                .Where(k => Contrato(k).GetMethods().Any(m => m.GetCustomAttribute<WebGetAttribute>() != null || UmParametro(m)))
                .Select(k => new object[] { k });
        }

        static bool UmParametro(MethodInfo m)
        {
            // Stream parameters are excluded, because a raw body would not take the JSON literal
            // sent by the POST branch.
            return m.GetCustomAttribute<WebGetAttribute>() == null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType != typeof(Stream);
        }

        static Type Contrato(string servico)
        {
            // Single throws if a service class implements no contract interface or more than one.
            return global::Host.Servidor.Servicos()[servico].GetInterfaces()
                .Single(i => i.GetCustomAttributes(typeof(ServiceContractAttribute), false).Any());
        }

        static bool Simples(Type tipo)
        {
            // int? is treated as int, so nullable plain values also count as simple.
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo.IsPrimitive || tipo == typeof(string) || tipo == typeof(DateTime) || tipo == typeof(decimal);
        }

        static object Valor(Type tipo)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            // A string gets an empty string, a DateTime a fixed day, and any other simple type its
            // default, such as 0 or false; only value types reach CreateInstance.
            if (tipo == typeof(string)) return "";
            if (tipo == typeof(DateTime)) return new DateTime(2026, 1, 1);
            return Activator.CreateInstance(tipo);
        }

        /// <summary>The first read operation (by name) whose parameters are all plain values.</summary>
        static MethodInfo Operacao(Type contrato, Func<MethodInfo, bool> filtro)
        {
            // Orders by shortest parameter list, then by name, so a Select with no parameters
            // beats one with two; returns null when nothing matches.
            return contrato.GetMethods()
                .Where(m => m.Name.StartsWith("Select") && m.GetParameters().All(p => Simples(p.ParameterType)) && filtro(m))
                .OrderBy(m => m.GetParameters().Length).ThenBy(m => m.Name)
                .FirstOrDefault();
        }

        [Theory]
        [MemberData(nameof(Servicos))]
        public void RespondeUmaOperacaoPorSoap(string servico)
        {
            var contrato = Contrato(servico);
            // Falls back to any operation with plain parameters when no Select fits; First throws
            // if the contract has none.
            var operacao = Operacao(contrato, m => true) ?? contrato.GetMethods().First(m => m.GetParameters().All(p => Simples(p.ParameterType)));
            var endereco = new Uri(new Uri(System.Configuration.ConfigurationManager.AppSettings["SoapBaseAddress"]), servico);
            // ChannelFactory<T> is built by reflection because the contract is known only at run
            // time; the message size is raised so large replies are not refused.
            var fabrica = (ChannelFactory)Activator.CreateInstance(typeof(ChannelFactory<>).MakeGenericType(contrato),
                new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(endereco));
            // The parameterless CreateChannel overload is picked by its empty type list, because
            // ChannelFactory<T> has several overloads.
            var canal = fabrica.GetType().GetMethod("CreateChannel", Type.EmptyTypes).Invoke(fabrica, null);
            try
            {
                var resposta = operacao.Invoke(canal, operacao.GetParameters().Select(p => Valor(p.ParameterType)).ToArray());
                if (operacao.ReturnType != typeof(void))
                    Assert.NotNull(resposta);
            }
            finally
            {
                // Abort rather than Close, so a faulted channel does not throw again from finally
                // and hide the error from Invoke.
                fabrica.Abort();
            }
        }

        [Theory]
        [MemberData(nameof(ServicosJson))]
        public void RespondeUmaOperacaoPorJson(string servico)
        {
            var contrato = Contrato(servico);
            var get = Operacao(contrato, m => m.GetCustomAttribute<WebGetAttribute>() != null);
            var baseJson = System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + servico + "/";
            var cliente = new WebClient { Encoding = Encoding.UTF8 };
            string corpo;
            if (get != null)
            {
                // Without a template, the operation name is the path. Each {name} is replaced by
                // that parameter's default value, with a DateTime written as yyyy-MM-dd.
                var modelo = get.GetCustomAttribute<WebGetAttribute>().UriTemplate ?? get.Name;
                foreach (var p in get.GetParameters())
                    modelo = modelo.Replace("{" + p.Name + "}", Convert.ToString(Valor(p.ParameterType) is DateTime d ? d.ToString("yyyy-MM-dd") : Valor(p.ParameterType)));
                corpo = cliente.DownloadString(baseJson + modelo);
            }
            else
            {
                // A POST to an operation of one parameter: a plain value, or an empty object for a DTO.
                var post = contrato.GetMethods()
                    .Where(UmParametro)
                    .OrderBy(m => m.Name.StartsWith("Select") ? 0 : 1).ThenBy(m => Simples(m.GetParameters()[0].ParameterType) ? 0 : 1).ThenBy(m => m.Name)
                    .First();
                // Only a simple type gets a value; a DTO gets null, which sends an empty object.
                var tipo = post.GetParameters()[0].ParameterType;
                var valor = Simples(tipo) ? Valor(tipo) : null;
                cliente.Headers[HttpRequestHeader.ContentType] = "application/json";
                // The body follows the value's type: a quoted empty string for string, false for
                // bool, a WCF JSON date for DateTime, {} for a DTO, and 0 for any other number.
                corpo = cliente.UploadString(baseJson + (post.GetCustomAttribute<WebInvokeAttribute>()?.UriTemplate ?? post.Name),
                    valor == null ? "{}" : valor is string ? "\"\"" : valor is bool ? "false" : valor is DateTime ? "\"\\/Date(1767225600000)\\/\"" : "0");
            }
            // Both branches must answer with a JSON object; an HTTP error status makes WebClient
            // throw instead of reaching this check.
            Assert.StartsWith("{", corpo.TrimStart());
        }
    }
}
