/*
 * Tests the app's kinship list, read over JSON with a plain GET. Two active kinships, one inactive
 * kinship and one kinship of another company are saved. The reply must list only the company's two
 * active ones, sorted by name, without their company field.
 */
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.Sports
{
    /// <summary>
    /// The app's kinship list: ServiceAppSports.SelectParentesco over JSON returns, through
    /// ParentescoBusiness, the company's active kinships by name, each with only its app fields.
    /// </summary>
    [Collection("Servidor")]
    public class ParentescoAppTests
    {
        public ParentescoAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void SoOsParentescosAtivosDaEmpresaVemOrdenadosPorNome()
        {
            var empresa = Cadastro.Empresa();
            var outra = Cadastro.Empresa();
            // Tio is saved before Avó, so only sorting by name puts Avó first.
            var tio = Cadastro.Salvar(new Parentesco { Nome = "Tio", IdEmpresa = empresa.Id });
            var avo = Cadastro.Salvar(new Parentesco { Nome = "Avó", IdEmpresa = empresa.Id });
            var inativo = Cadastro.Salvar(new Parentesco { Nome = "Primo", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new Parentesco { Nome = "Mãe", IdEmpresa = outra.Id });
            using (var contexto = new SydeRo.Context())
            {
                // The kinship is switched off after saving, through a direct update in the
                // context.
                contexto.Parentescos.Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }

            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppSports.svc/SelectParentesco?IdEmpresa=" + empresa.Id));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lista = ((JArray)resposta["Data"]["Lista"]).Cast<JObject>().ToList();
            Assert.Equal(new[] { avo.Id, tio.Id }, lista.Select(p => (int)p["Id"]));
            Assert.Equal(new[] { "Avó", "Tio" }, lista.Select(p => (string)p["Nome"]));
            // The JObject indexer returns null only for a missing property; a property present
            // with a null value comes back as a JValue, so this passes only when IdEmpresa is left
            // out of every item.
            Assert.All(lista, p => Assert.Null(p["IdEmpresa"]));
        }
    }
}
