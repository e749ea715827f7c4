/*
 * Drives the methodologies of the shared SOAP service through insert, edit, ordered listing, image
 * reads and deactivation for one company. One methodology and its image are saved directly through
 * Cadastro, and the other goes through the service. The list assertions then follow the Ordem
 * values across the edit.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The methodologies of ServiceWebGlobal over SOAP: InsertUpdateMetodologia (ProcessoMetodologia, insert and edit),
    /// SelectMetodologia (in their order), SelectMetodologiaPorId (with its images under their folder),
    /// SelectMetodologiaMidiaPorIdMetodologia and the toggles of methodologies and images.
    /// </summary>
    [Collection("Servidor")]
    public class MetodologiaTests
    {
        public MetodologiaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AMetodologiaIncluidaEAlteradaVoltaEmOrdemComSuasImagens()
        {
            var empresa = Cadastro.Empresa().Id;
            var servico = Web.Servico;
            var primeira = Cadastro.Salvar(new Metodologia { Titulo = "Zebra", Descricao = "Z", Ordem = 1, IdEmpresa = empresa });

            Assert.True(servico.InsertUpdateMetodologia(new MetodologiaDTO { Titulo = "Acolhida", Descricao = "A", Ordem = 3, IdEmpresa = empresa }).Sucesso);
            var lista = Web.Dados(servico.SelectMetodologia(0, empresa, null));
            // The list follows Ordem, not title: Zebra with 1 comes before Acolhida with 3.
            Assert.Equal(new[] { "Zebra", "Acolhida" }, lista.Select(m => m.Titulo));
            // Editing with lista[1].Id changes Acolhida and moves its Ordem to 0, which puts it
            // ahead of Zebra's 1.
            Assert.True(servico.InsertUpdateMetodologia(new MetodologiaDTO { Id = lista[1].Id, Titulo = "Acolhida 2", Descricao = "B", Ordem = 0, IdEmpresa = empresa }).Sucesso);
            Assert.Equal(new[] { "Acolhida 2", "Zebra" }, Web.Dados(servico.SelectMetodologia(0, empresa, null)).Select(m => m.Titulo));
            // The search "zeb" finds "Zebra", so the text filter ignores case.
            Assert.Equal("Zebra", Assert.Single(Web.Dados(servico.SelectMetodologia(0, empresa, "zeb"))).Titulo);

            var imagem = Cadastro.Salvar(new MetodologiaImagem { IdMetodologia = primeira.Id, Imagem = "aula.jpg", GUID = "g" });
            var lida = Web.Dados(servico.SelectMetodologiaPorId(primeira.Id, 0, empresa));
            Assert.Equal("Z", lida.Descricao);
            // Read by id, the image comes with the file base URL in front, while the media list
            // below returns the bare file name.
            Assert.Equal("http://127.0.0.1:8080/arquivos/aula.jpg", Assert.Single(lida.ListaMetodologiaImagem).Imagem);
            Assert.Equal("aula.jpg", Assert.Single(Web.Dados(servico.SelectMetodologiaMidiaPorIdMetodologia(primeira.Id, 0, empresa))).Imagem);

            Assert.True(servico.AtivarDesativarMetodologiaMidia(imagem.Id, 0, empresa).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectMetodologiaMidiaPorIdMetodologia(primeira.Id, 0, empresa)));
            // With Zebra deactivated, only the edited methodology remains in the list.
            Assert.True(servico.AtivarDesativarMetodologia(primeira.Id, 0, empresa).Sucesso);
            Assert.Equal("Acolhida 2", Assert.Single(Web.Dados(servico.SelectMetodologia(0, empresa, null))).Titulo);
        }
    }
}
