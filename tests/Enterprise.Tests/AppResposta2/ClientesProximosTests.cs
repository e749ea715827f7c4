/*
 * Checks the app's nearby-client and justification lists by saving rows through Cadastro and
 * reading the server's answers through App. Each test builds its own company, so rows saved by
 * other tests in the shared server only matter where a list is not limited to that company. The
 * first test moves from a plain radius query to searches that also bring in outside places. The
 * second test compares a company's own justification kinds with shared ones and with another
 * company's.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Roteirizacao;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// Clients near the user (SelectClienteBDLanrirel): the company's within the distance, and for a
    /// search the places of the outside maps search (stubs/WebApis) not yet among them; and the
    /// justification kinds of agendas and routes (SelectTipoAgendaJustificativa, SelectTipoRotaJustificativa).
    /// </summary>
    [Collection("Servidor")]
    public class ClientesProximosTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public ClientesProximosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsClientesNoRaioEOsLugaresDaBusca()
        {
            var empresa = Cadastro.Empresa();
            // This client lies about 0.0004° of latitude and 0.0003° of longitude from the query
            // point, which is what makes it the only near one.
            var perto = Cadastro.Salvar(new Cliente { Nome = "Padaria Bela Vista", CNPJ = "11444777000161", Latitude = -23.5618, Longitude = -46.6562, Bairro = "Bela Vista", IdEmpresa = empresa.Id });
            // This client is hundreds of kilometres from the query point, so every query below
            // must leave it out.
            Cadastro.Salvar(new Cliente { Nome = "Padaria Copacabana", Latitude = -22.97, Longitude = -43.18, IdEmpresa = empresa.Id });
            var ponto = "IdEmpresa=" + empresa.Id + "&Latitude=-23.5614&Longitude=-46.6559";

            // With no search text, only the near client comes back. Its Distancia of 54 is in
            // metres: 0.0004° × 111.3 km ≈ 44.5 m north-south and 0.0003° × cos(23.56°) × 111.3 km
            // ≈ 30.6 m east-west give √(44.5² + 30.6²) ≈ 54.
            var proximos = App.Lista("SelectClienteBDLanrirel?" + ponto + "&Busca=&Distancia=0&Bairro=");
            var lido = Assert.Single(proximos);
            Assert.Equal(new[] { perto.Id.ToString(), "11444777000161", "Bela Vista", "54" }, new[] { "Id", "CNPJ", "Bairro", "Distancia" }.Select(c => (string)lido[c]));

            // A search term switches to the outside place search, whose only answer here is a
            // pizzeria, expected at latitude -23.5583.
            var busca = App.Lista("SelectClienteBDLanrirel?" + ponto + "&Busca=pizzaria&Distancia=1000&Bairro=Consolação");
            var lugar = Assert.Single(busca);
            Assert.Equal(new[] { "Pizzaria Augusta", "-23.5583" }, new[] { (string)lugar["Nome"], (string)lugar["Latitude"] });
            // When the search term matches the company's own client, that client is returned. The
            // far "Padaria Copacabana" stays out of the 1000 m radius.
            Assert.Equal(new[] { "Padaria Bela Vista" }, App.Campo(App.Lista("SelectClienteBDLanrirel?" + ponto + "&Busca=padaria&Distancia=1000&Bairro="), "Nome"));
        }

        [Fact]
        public void AsJustificativasDaEmpresaEAsDeTodas()
        {
            var empresa = Cadastro.Empresa();
            var agenda = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = empresa.Id });
            var rota = Cadastro.Salvar(new TipoRotaJustificativa { Nome = Cadastro.Unico("Trânsito "), IdEmpresa = empresa.Id });
            // No IdEmpresa is set here, so this justification belongs to no company and must show
            // up for every company.
            var deTodas = Cadastro.Salvar(new TipoRotaJustificativa { Nome = Cadastro.Unico("Feriado ") });
            // This justification is saved under a second company and must be left out of the first
            // company's list.
            var deOutra = Cadastro.Salvar(new TipoRotaJustificativa { Nome = Cadastro.Unico("Outra "), IdEmpresa = Cadastro.Empresa().Id });

            // Contains is used rather than equality because the lists also take justifications
            // with no company, including ones saved by other tests.
            Assert.Contains(agenda.Nome, App.Campo(App.Lista("SelectTipoAgendaJustificativa?IdEmpresa=" + empresa.Id), "Nome"));
            var rotas = App.Campo(App.Lista("SelectTipoRotaJustificativa?IdEmpresa=" + empresa.Id), "Nome");
            Assert.Contains(rota.Nome, rotas);
            Assert.Contains(deTodas.Nome, rotas);
            Assert.DoesNotContain(deOutra.Nome, rotas);
        }
    }
}
