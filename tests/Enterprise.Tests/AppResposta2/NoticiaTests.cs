/*
 * Builds one company's news, likes, views and media, then reads the news list as the reader and
 * checks the order, the per-user flags, the counts, the age in days and the media URLs. Only
 * Antiga carries a cover, attachments, likes and a view, so Nova serves as the empty case.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The company's news in the app (SelectNoticia): published ones, newest first, with their media,
    /// whether the user viewed and liked each and how many likes and views they have.
    /// </summary>
    [Collection("Servidor")]
    public class NoticiaTests
    {
        public NoticiaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsNoticiasPublicadasComSuasMidiasCurtidasEVisualizacoes()
        {
            var empresa = Cadastro.Empresa();
            var autor = Cadastro.Usuario(empresa, "s");
            var leitor = Cadastro.Usuario(empresa, "s");
            var capa = App.Midia(empresa.Id, autor.Id, "capa");
            var antiga = Cadastro.Salvar(new Noticia { Titulo = "Antiga", Descricao = "A", IdEmpresa = empresa.Id, IdUsuario = autor.Id, IdMidia = capa.Id, DataReferencia = DateTime.Today.AddDays(-3) });
            var nova = Cadastro.Salvar(new Noticia { Titulo = "Nova", Descricao = "N", IdEmpresa = empresa.Id, IdUsuario = autor.Id, DataReferencia = DateTime.Today });
            // Agendada is dated two days ahead and must not appear, since the expected list holds
            // only Nova and Antiga.
            Cadastro.Salvar(new Noticia { Titulo = "Agendada", IdEmpresa = empresa.Id, IdUsuario = autor.Id, DataReferencia = DateTime.Today.AddDays(2) });
            var anexos = new[] { App.Midia(empresa.Id, autor.Id, "um"), App.Midia(empresa.Id, autor.Id, "dois") };
            foreach (var anexo in anexos)
                Cadastro.Salvar(new NoticiaMidia { IdNoticia = antiga.Id, IdMidia = anexo.Id });
            Cadastro.Salvar(new NoticiaLike { IdNoticia = antiga.Id, IdUsuario = leitor.Id });
            // The reader and the author each like Antiga, giving QtdeCurtida 2. The single view,
            // from the reader, gives QtdeVisualizacao 1, and together they make both flags True
            // for the reader.
            Cadastro.Salvar(new NoticiaLike { IdNoticia = antiga.Id, IdUsuario = autor.Id });
            Cadastro.Salvar(new NoticiaVisualizacao { IdNoticia = antiga.Id, IdUsuario = leitor.Id });

            var noticias = App.Lista("SelectNoticia?IdEmpresa=" + empresa.Id + "&IdUsuario=" + leitor.Id);

            Assert.Equal(new[] { "Nova", "Antiga" }, App.Campo(noticias, "Titulo"));
            Assert.Equal(new[] { "False", "False", "0", "0", autor.Nome }, new[] { "Curtido", "Visualizado", "QtdeCurtida", "TempoPublicacao", "Usuario" }.Select(c => (string)noticias[0][c]));
            Assert.Empty(noticias[0]["ListaMidia"]);
            // TempoPublicacao is 3 for Antiga, dated three days back, and 0 for Nova, dated today.
            // NomeArquivo is the cover's file name turned into a URL under /arquivos/.
            Assert.Equal(new[] { "True", "True", "2", "1", "3", "http://127.0.0.1:8080/arquivos/capa.pdf", "2804" },
                new[] { "Curtido", "Visualizado", "QtdeCurtida", "QtdeVisualizacao", "TempoPublicacao", "NomeArquivo", "IdTipoArquivo" }.Select(c => (string)noticias[1][c]));
            Assert.Equal(new[] { "http://127.0.0.1:8080/arquivos/um.pdf", "http://127.0.0.1:8080/arquivos/dois.pdf" }, App.Campo(noticias[1]["ListaMidia"].ToArray(), "NomeArquivo"));
        }
    }
}
