/*
 * Tests that SelectVersaoAplicativo puts a single object in Data, not a list, holding the
 * company's version with the highest Numero. It also tests that a company without versions gets
 * Sucesso false. Selecionar builds the call for a given company id and parses the raw answer
 * without asserting on it, so each test decides which Sucesso it expects.
 */
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Versao;
using Xunit;

namespace Enterprise.Tests.AppResposta
{
    /// <summary>
    /// ServiceAppResposta.SelectVersaoAplicativo over JSON: VersaoAppBusiness, VersaoAppRepositorio
    /// and the SelectVersaoAplicativo procedure; a company with no version is no success.
    /// </summary>
    [Collection("Servidor")]
    public class VersaoAplicativoTests
    {
        public VersaoAplicativoTests(ServidorFixture servidor)
        {
        }

        private static JObject Selecionar(int idEmpresa)
        {
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/SelectVersaoAplicativo?IdEmpresa=" + idEmpresa));
        }

        [Fact]
        public void RetornaAVersaoMaisRecenteDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            // Versions are saved with Numero 10, 12 and 11, so the expected one (12) is neither
            // the first nor the last inserted. The answer must therefore be chosen by Numero, not
            // by insertion order.
            Cadastro.Salvar(new VersaoApp { Nome = "1.0", Descricao = "Primeira", Numero = 10, URL = "http://loja/app-10", IdEmpresa = empresa.Id });
            var atual = Cadastro.Salvar(new VersaoApp { Nome = "1.2", Descricao = "Correções", Numero = 12, URL = "http://loja/app-12", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new VersaoApp { Nome = "1.1", Descricao = "Ajustes", Numero = 11, URL = "http://loja/app-11", IdEmpresa = empresa.Id });

            var resposta = Selecionar(empresa.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // Data is read directly as the version object; there is no Lista level here.
            Assert.Equal(atual.Id, (int)resposta["Data"]["Id"]);
            Assert.Equal(12, (int)resposta["Data"]["Numero"]);
            Assert.Equal("1.2", (string)resposta["Data"]["Nome"]);
            Assert.Equal("http://loja/app-12", (string)resposta["Data"]["URL"]);
        }

        [Fact]
        public void EmpresaSemVersaoNaoTemSucesso()
        {
            // A fresh company has no VersaoApp rows. Only Sucesso is checked, and Data and
            // Mensagem are left unasserted.
            var resposta = Selecionar(Cadastro.Empresa().Id);

            Assert.False((bool)resposta["Sucesso"]);
        }
    }
}
