/*
 * Checks that SelectSegmento returns only the active segments of the requested company. Of four
 * rows saved, one belongs to another company and one is switched off in the database, which leaves
 * exactly two. The order of the list is not part of what is tested, so ids are compared after
 * sorting both sides.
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
    /// <summary>ServiceAppResposta.SelectSegmento over JSON: SegmentoBusiness, SegmentoRepositorio and the SelectSegmento procedure.</summary>
    [Collection("Servidor")]
    public class SegmentoTests
    {
        public SegmentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ListaOsSegmentosAtivosDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var varejo = Cadastro.Salvar(new Segmento { Nome = "Varejo", Codigo = "V01", Descricao = "Lojas", IdEmpresa = empresa.Id });
            var atacado = Cadastro.Salvar(new Segmento { Nome = "Atacado", Codigo = "A01", Descricao = "Distribuidores", IdEmpresa = empresa.Id });
            var extinto = Cadastro.Salvar(new Segmento { Nome = "Extinto", Codigo = "E01", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new Segmento { Nome = "De outra", Codigo = "O01", IdEmpresa = Cadastro.Empresa().Id });
            // The row is deactivated through SydeRo.Context after Cadastro.Salvar has stored it.
            // SaveChanges has to commit before the HTTP call below, or the service would still
            // read the row as active.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Segmentos.Find(extinto.Id).Ativo = false;
                contexto.SaveChanges();
            }

            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/SelectSegmento?IdEmpresa=" + empresa.Id));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lista = (JArray)resposta["Data"]["Lista"];
            // Both sequences are sorted, so the check holds in any order the procedure returns
            // them. The expected set {varejo, atacado} leaves out extinto and the other company's
            // row.
            Assert.Equal(new[] { varejo.Id, atacado.Id }.OrderBy(i => i), lista.Select(s => (int)s["Id"]).OrderBy(i => i));
            // Picking the row by Id keeps the field checks independent of its position in the
            // list.
            var lido = lista.Single(s => (int)s["Id"] == varejo.Id);
            Assert.Equal("V01", (string)lido["Codigo"]);
            Assert.Equal("Lojas", (string)lido["Descricao"]);
            Assert.Equal(empresa.Id, (int)lido["IdEmpresa"]);
        }
    }
}
