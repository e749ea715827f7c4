/*
 * Saves one tipologia for the tested company and one for another company, then calls
 * SelectTipologia filtered by IdEmpresa. It checks the single row returned, including its
 * IdEmpresa.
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
    /// <summary>ServiceAppResposta.SelectTipologia over JSON: TipologiaBusiness, TipologiaRepositorio and the SelectTipologia procedure.</summary>
    [Collection("Servidor")]
    public class TipologiaTests
    {
        public TipologiaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ListaAsTipologiasDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var tipologia = Cadastro.Salvar(new Tipologia { Nome = "Supermercado", Codigo = "S1", Descricao = "Autosserviço", IdEmpresa = empresa.Id });
            // This row belongs to a different company and must not appear in the answer.
            Cadastro.Salvar(new Tipologia { Nome = "Farmácia", Codigo = "F1", IdEmpresa = Cadastro.Empresa().Id });

            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/SelectTipologia?IdEmpresa=" + empresa.Id));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lido = Assert.Single((JArray)resposta["Data"]["Lista"]);
            Assert.Equal(tipologia.Id, (int)lido["Id"]);
            Assert.Equal("Supermercado", (string)lido["Nome"]);
            // Descricao contains a non-ASCII character, so this check also covers the UTF-8
            // decoding set on the WebClient.
            Assert.Equal("Autosserviço", (string)lido["Descricao"]);
            Assert.Equal(empresa.Id, (int)lido["IdEmpresa"]);
        }
    }
}
