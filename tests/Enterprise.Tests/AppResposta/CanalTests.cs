/*
 * Calls SelectCanal over HTTP for one new company and checks that only that company's channel
 * comes back, with Id, Nome, Descricao and IdEmpresa present and the Empresa and DataInclusao
 * properties absent. The class belongs to the Servidor collection, so xUnit runs it against the
 * host held by ServidorFixture and never in parallel with the other classes of that collection.
 */
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta
{
    /// <summary>
    /// ServiceAppResposta.SelectCanal over JSON: EstruturaBusiness maps the rows of EstruturaRepositorio
    /// and the SelectCanal procedure to CanalDTOs; only the CampoApp fields reach the app.
    /// </summary>
    [Collection("Servidor")]
    public class CanalTests
    {
        public CanalTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ListaOsCanaisDaEmpresaSoComOsCamposDoApp()
        {
            var empresa = Cadastro.Empresa();
            // The first channel belongs to the tested company and the second to a different
            // Cadastro.Empresa(), so Assert.Single below fails if the list is not filtered by
            // IdEmpresa.
            var canal = Cadastro.Salvar(new Canal { Nome = "Tradicional", Descricao = "Pequeno varejo", Codigo = "T1", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new Canal { Nome = "Moderno", Codigo = "M1", IdEmpresa = Cadastro.Empresa().Id });

            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/SelectCanal?IdEmpresa=" + empresa.Id));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lido = (JObject)Assert.Single((JArray)resposta["Data"]["Lista"]);
            Assert.Equal(canal.Id, (int)lido["Id"]);
            Assert.Equal("Tradicional", (string)lido["Nome"]);
            Assert.Equal("Pequeno varejo", (string)lido["Descricao"]);
            Assert.Equal(empresa.Id, (int)lido["IdEmpresa"]);
            // JObject.Property returns null only when the key is missing, so these checks require
            // that the fields are not sent at all, not merely that they are null.
            Assert.Null(lido.Property("Empresa"));
            Assert.Null(lido.Property("DataInclusao"));
        }
    }
}
