using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace Host
{
    /// <summary>
    /// Opens one ServiceHost per service class of the BririRex and MidaRel assemblies: a JSON endpoint
    /// (webHttpBinding) at JsonBaseAddress/&lt;Servico&gt;.svc/ and a SOAP endpoint (basicHttpBinding)
    /// at SoapBaseAddress/&lt;Servico&gt;.svc. The base addresses are settings in App.config.
    /// </summary>
    public static class Servidor
    {
        static readonly string[] Assemblies = { "BririRex", "MidaRel" };

        /// <summary>Every class that implements a [ServiceContract] interface, with the path it is served at.</summary>
        public static IDictionary<string, Type> Servicos()
        {
            var tipos = Assemblies
                .Select(nome => Assembly.Load(nome))
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && Contratos(t).Any())
                .ToList();
            var servicos = new SortedDictionary<string, Type>();
            foreach (var tipo in tipos)
            {
                // Two classes of the same name (IntegracaoSports.Asaas / .BS2) are told apart by their namespace.
                var repetido = tipos.Count(t => t.Name == tipo.Name) > 1;
                var caminho = (repetido ? tipo.Namespace.Split('.').Last() + "/" : "") + tipo.Name + ".svc";
                servicos[caminho] = tipo;
            }
            return servicos;
        }

        static IEnumerable<Type> Contratos(Type tipo)
        {
            return tipo.GetInterfaces().Where(i => i.GetCustomAttributes(typeof(ServiceContractAttribute), false).Any());
        }

        /// <summary>
        /// Under Mono the first use of System.Web's HttpUtility (the business classes call it) puts
        /// System.Web's configuration in place of the program's App.config, and appSettings read
        /// empty from then on. It is made to happen here, once, and App.config is put back.
        /// </summary>
        static void ManterConfiguracao()
        {
            var campo = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            if (campo == null)
                return;
            var configuracao = ConfigurationManager.AppSettings;
            var propria = campo.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            campo.SetValue(null, propria);
        }

        public static List<ServiceHost> Abrir(TextWriter log)
        {
            // The code formats and reads dates and numbers in Brazil's culture (dd/MM/yyyy): every thread serves in it.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("pt-BR");
            ManterConfiguracao();
            var json = new Uri(ConfigurationManager.AppSettings["JsonBaseAddress"]);
            var soap = new Uri(ConfigurationManager.AppSettings["SoapBaseAddress"]);
            var hosts = new List<ServiceHost>();
            foreach (var servico in Servicos())
            {
                try
                {
                    var host = new ServiceHost(servico.Value);
                    // Mono reads only [ServiceBehavior] from a service class: the class's own behaviour
                    // attributes (error handler, JSONP, CORS) are added here, and every service gets
                    // the error handler so that a failed request is answered instead of ending the process.
                    foreach (var comportamento in servico.Value.GetCustomAttributes(true).OfType<IServiceBehavior>())
                        if (!comportamento.GetType().FullName.StartsWith("System.") && !host.Description.Behaviors.Contains(comportamento.GetType()))
                            host.Description.Behaviors.Add(comportamento);
                    if (!host.Description.Behaviors.Contains(typeof(BririRex.Web.ErrorBehaviorAttribute)))
                        host.Description.Behaviors.Add(new BririRex.Web.ErrorBehaviorAttribute(typeof(BririRex.Web.OperationErrorHandlerBehavior)));
                    foreach (var contrato in Contratos(servico.Value))
                    {
                        var web = host.AddServiceEndpoint(contrato, new WebHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new Uri(json, servico.Key + "/"));
                        web.Behaviors.Add(new ComportamentoWebHttp { DefaultOutgoingResponseFormat = WebMessageFormat.Json });
                        host.AddServiceEndpoint(contrato, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new Uri(soap, servico.Key));
                    }
                    var debug = host.Description.Behaviors.Find<ServiceDebugBehavior>();
                    if (debug != null)
                        debug.IncludeExceptionDetailInFaults = true;
                    host.Open();
                    hosts.Add(host);
                    foreach (var endpoint in host.Description.Endpoints)
                        log.WriteLine("{0} {1}", servico.Value.FullName, endpoint.Address.Uri);
                }
                catch (Exception ex)
                {
                    log.WriteLine("{0} não abriu: {1}", servico.Value.FullName, ex.Message);
                }
            }
            return hosts;
        }

        public static void Fechar(IEnumerable<ServiceHost> hosts)
        {
            foreach (var host in hosts)
                host.Abort();
        }

        /// <summary>Applies the EF migrations (the initializer named in App.config) before the services take requests.</summary>
        public static void InicializarBanco(TextWriter log)
        {
            var tipo = Type.GetType("SydeRo.Context, SydeRo");
            if (tipo == null)
                return;
            using (var contexto = (IDisposable)Activator.CreateInstance(tipo))
            {
                var banco = (System.Data.Entity.Database)tipo.GetProperty("Database").GetValue(contexto);
                banco.Initialize(false);
                log.WriteLine("Banco de dados pronto.");
            }
        }
    }
}
