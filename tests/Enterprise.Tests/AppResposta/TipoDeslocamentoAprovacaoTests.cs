/*
 * Saves one approval type for a new company and one for another company, then calls
 * SelectTipoDeslocamentoAprovacao with the first company's id. It expects exactly the first type
 * back, with its Id, Nome and Descricao. IdEmpresa is used only as the filter and is not checked
 * in the answer.
 */
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.PontoEletronico;
using Xunit;

namespace Enterprise.Tests.AppResposta
{
    /// <summary>
    /// ServiceAppResposta.SelectTipoDeslocamentoAprovacao over JSON: DeslocamentoBusiness,
    /// DeslocamentoRepositorio and the SelectTipoDeslocamentoAprovacao procedure.
    /// </summary>
    [Collection("Servidor")]
    public class TipoDeslocamentoAprovacaoTests
    {
        public TipoDeslocamentoAprovacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ListaOsTiposDeAprovacaoDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var tipo = Cadastro.Salvar(new TipoDeslocamentoAprovacao { Nome = "Gestor", Descricao = "Aprovado pelo gestor", IdEmpresa = empresa.Id });
            // This row belongs to another company, so Assert.Single fails if it appears in the
            // list.
            Cadastro.Salvar(new TipoDeslocamentoAprovacao { Nome = "RH", IdEmpresa = Cadastro.Empresa().Id });

            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/SelectTipoDeslocamentoAprovacao?IdEmpresa=" + empresa.Id));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // Lista must hold exactly one entry, and Assert.Single returns that entry for the
            // field checks.
            var lido = Assert.Single((JArray)resposta["Data"]["Lista"]);
            Assert.Equal(tipo.Id, (int)lido["Id"]);
            Assert.Equal("Gestor", (string)lido["Nome"]);
            Assert.Equal("Aprovado pelo gestor", (string)lido["Descricao"]);
        }
    }
}
