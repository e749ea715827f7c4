/*
 * Checks, through the shared fixture's hosts, that the server opened every expected service type
 * and that each one has both a SOAP and a JSON endpoint.
 */
using System.Linq;
using System.ServiceModel;
using Xunit;

namespace Enterprise.Tests.Host
{
    [Collection("Servidor")]
    public class ServidorTests
    {
        /// <summary>
        /// Kept because the test reads the fixture's Hosts and its startup Log.
        /// </summary>
        readonly ServidorFixture servidor;

        public ServidorTests(ServidorFixture servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void AbreCadaServicoDoBuildNosDoisEnderecos()
        {
            var esperados = new[]
            {
                "ServiceWebGlobal", "ServiceWebSports", "ServiceWebRelatorio", "ServiceWebPainel", "ServiceWebGrafico",
                "ServiceWebFiltro", "ServiceWebUsuario", "ServiceWebEmpresa", "ServiceWebRoteirizacao", "ServiceWebPlanta",
                "ServiceAppResposta", "ServiceAppEnvio", "ServiceAppSports", "ServiceAppUsuario", "ServiceLeads",
                "ServiceVueUsuario", "ServiceIntegracao", "ServiceMercadoLivre", "ServiceIntegracaoSports", "ServiceIS",
            };
            var abertos = servidor.Hosts.Where(h => h.State == CommunicationState.Opened).ToList();

            // There are 21 open hosts against 20 names, so one type name is served by two hosts,
            // which Distinct folds below. The log is the failure message, so startup errors show.
            Assert.True(abertos.Count == 21, servidor.Log.ToString());
            Assert.Equal(esperados.OrderBy(n => n), abertos.Select(h => h.Description.ServiceType.Name).Distinct().OrderBy(n => n));
            // Binding names are sorted, so the order in which endpoints were added does not
            // matter.
            Assert.All(abertos, h => Assert.Equal(new[] { "BasicHttpBinding", "WebHttpBinding" }, h.Description.Endpoints.Select(e => e.Binding.GetType().Name).OrderBy(n => n)));
        }
    }
}
