/*
 * Covers the news cadastro over SOAP. A news item is stored already linked to one media file, then
 * found in both the cadastro list and the web list. AlterarNoticia changes its title and date and
 * attaches a second media. The test then removes the first media and deactivates the news.
 * SelectNoticiaUpdate is the read-back after each change, and the media list it returns grows and
 * shrinks with the links.
 */
using System;
using System.Collections.Generic;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Global;
using WellaNix.Treinamento;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The news cadastro of ServiceWebGlobal over SOAP: SelectCadastroNoticia and SelectNoticiaWeb (lists),
    /// AlterarNoticia (ProcessoAlteracaoNoticia: the news and its new media), SelectNoticiaUpdate (media
    /// addresses), DesativarNoticiaMidia and AtivarDesativarNoticia.
    /// </summary>
    [Collection("Servidor")]
    public class NoticiaCadastroTests
    {
        public NoticiaCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ANoticiaAlteradaGanhaMidiaQueDepoisERemovida()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");
            var empresa = usuario.IdEmpresa.Value;
            var tipo = Web.Valor();
            // The same tipo value fills both the media kind and the file kind, because the test
            // needs only a valid value for each.
            var midia = Cadastro.Salvar(new Midia { Descricao = "Capa", NomeArquivo = "capa.png", Extensao = "png", Tamanho = "1", IdTipoMidia = tipo, IdTipoArquivo = tipo, IdUsuario = usuario.Id, IdEmpresa = empresa });
            var noticia = Cadastro.Salvar(new Noticia { Titulo = Cadastro.Unico("Notícia "), Descricao = "Texto", IdEmpresa = empresa, IdUsuario = usuario.Id, DataReferencia = new DateTime(2021, 3, 1) });
            // Linking the stored media to the news before any call lets the later media list show
            // this one first and the new one second.
            Cadastro.Salvar(new NoticiaMidia { IdNoticia = noticia.Id, IdMidia = midia.Id });
            var servico = Web.Servico;

            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroNoticia(empresa, true, noticia.Titulo)));
            Assert.Equal(usuario.Nome, linha["Usuario"]);
            // A null filter returns all of the company's web news. The like count comes back as
            // the text "0" when nobody has liked the item.
            var web = Assert.Single(Web.Dados(servico.SelectNoticiaWeb(empresa, null)));
            Assert.Equal(noticia.Titulo, web.Titulo);
            Assert.Equal("0", web.QtdeCurtida);

            // A new media travels in a TreinamentoCadastroDTO inside ListaMidia. Its file name,
            // kind and owner must be filled just as for a stored Midia.
            var nova = new TreinamentoCadastroDTO { Descricao = "Foto", NomeArquivo = "foto.png", Extensao = "png", Tamanho = "2", IdTipoMidia = tipo, IdTipoArquivo = tipo, IdUsuario = usuario.Id, IdEmpresa = empresa, DataInicio = DateTime.Today, DataFim = DateTime.Today };
            // DataReferencia is sent as text in day/month/year order, which is why the read-back
            // compares it with day 5 of month 3.
            var alterada = servico.AlterarNoticia(new NoticiaCadastroDTO { Id = noticia.Id, Titulo = noticia.Titulo + " 2", Descricao = "Novo", DataReferencia = "05/03/2021", ListaMidia = new List<TreinamentoCadastroDTO> { nova } });

            Assert.Equal("Notícia alterado com sucesso", alterada.Mensagem);
            var lida = Web.Dados(servico.SelectNoticiaUpdate(noticia.Id));
            Assert.Equal(noticia.Titulo + " 2", lida.Titulo);
            // The service returns the date as text in the current culture's short date form, so
            // the expected value is formatted with ToShortDateString rather than written out.
            Assert.Equal(new DateTime(2021, 3, 5).ToShortDateString(), lida.DataReferencia);
            // Each media name comes back as the served-files address followed by the file name.
            // The existing media comes before the one added by the update.
            Assert.Equal(new[] { "http://127.0.0.1:8080/arquivos/capa.png", "http://127.0.0.1:8080/arquivos/foto.png" }, lida.ListaMidia.ConvertAll(m => m.NomeArquivo));

            // Removing the media does two things: it unlinks it from the news, which the next read
            // shows, and it marks the Midia row itself inactive, which the assert on Ativo checks.
            Assert.Equal("Imagem removida com sucesso!", servico.DesativarNoticiaMidia(noticia.Id, midia.Id).Mensagem);
            Assert.Equal("http://127.0.0.1:8080/arquivos/foto.png", Assert.Single(Web.Dados(servico.SelectNoticiaUpdate(noticia.Id)).ListaMidia).NomeArquivo);
            Assert.False(Web.Ler<Midia>(midia.Id).Ativo);

            // On this active news the call deactivates it. The news then drops out of
            // SelectNoticiaWeb, even with an empty text filter, and appears once in the inactive
            // cadastro list.
            Assert.True(servico.AtivarDesativarNoticia(noticia.Id).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectNoticiaWeb(empresa, "")));
            Assert.Single(Web.Linhas(servico.SelectCadastroNoticia(empresa, false, null)));
        }
    }
}
