using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The app's search for clients near a point (ServiceAppResposta.SelectClienteBDLanrirel over
    /// JSON): the company's own clients within the distance, and the places Google Places finds for
    /// the search text in the neighbourhood that no own client's name already holds.
    /// </summary>
    [Collection("Servidor")]
    public class ClientesProximosTests
    {
        public ClientesProximosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsClientesDaEmpresaPertoVemComOsLugaresDoMapa()
        {
            var empresa = Cadastro.Empresa();
            Cadastro.Salvar(new Cliente { Nome = "Padaria Central", IdEmpresa = empresa.Id, Latitude = -23.5620, Longitude = -46.6550 });
            Cadastro.Salvar(new Cliente { Nome = "Padaria Longe", IdEmpresa = empresa.Id, Latitude = -22.9680, Longitude = -43.1820 });

            var resposta = ApisExternas.App("ServiceAppResposta.svc/SelectClienteBDLanrirel?IdEmpresa=" + empresa.Id
                + "&Latitude=-23.5614&Longitude=-46.6559&Busca=Padaria&Distancia=1000&Bairro=Bela%20Vista");

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lista = ((JArray)resposta["Data"]["Lista"]).ToList();
            Assert.Equal(new[] { "Padaria Bela Vista", "Padaria Central" }, lista.Select(c => (string)c["Nome"]).OrderBy(n => n));
            var lugar = lista.Single(c => (string)c["Nome"] == "Padaria Bela Vista");
            Assert.Equal(-23.5618, (double)lugar["Latitude"], 4);
            Assert.Equal(-46.6562, (double)lugar["Longitude"], 4);
        }
    }
}
