/*
 * Drives a feed post through its life over SOAP: it is created with clients and one media file,
 * found by text and client, given a like and a comment directly in the database, edited, read in
 * full, and then its media, its comment and the post itself are toggled off. A second test sets a
 * company's working hours in the database and checks the hour slots the service derives from them.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Feed;
using WellaNix.Feed;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The feed of ServiceWebGlobal over SOAP: InsertUpdateFeed (ProcessoFeed: the post, its clients and media; an edit
    /// swaps the clients), SelectFeed (search and clients), SelectFeedPorId (likes, comments and media under their
    /// folders), SelectFeedMidiaPorIdFeed and the toggles of posts, media and comments; SelectHoraDia (the company's
    /// working hours).
    /// </summary>
    [Collection("Servidor")]
    public class FeedTests
    {
        /// <summary>
        /// The fixture parameter only ties the class to the "Servidor" collection.
        /// </summary>
        public FeedTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OPostIncluidoVoltaComSeusClientesMidiasCurtidasEComentariosEDesativadoSai()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var empresa = usuario.IdEmpresa.Value;
            var servico = Web.Servico;
            var post = new FeedDTO { Titulo = "Festa junina", Descricao = "Sábado", IdUsuario = usuario.Id, IdEmpresa = empresa, IdCliente = new[] { 0, 7, 8 }, ListaFeedMidia = new List<FeedMidiaDTO> { new FeedMidiaDTO { Arquivo = "foto.jpg", Guid = "g1", IdUsuario = usuario.Id, IdEmpresa = empresa } } };

            Assert.Equal("Feed salvo com sucesso", servico.InsertUpdateFeed(post).Mensagem);
            // The search "junina" with client 8 finds the post; client 9, which the post lacks,
            // finds nothing on the next line.
            var lido = Assert.Single(Web.Dados(servico.SelectFeed(usuario.Id, empresa, "junina", new[] { 8 })));
            Assert.Equal(usuario.Nome, lido.Usuario);
            Assert.Empty(Web.Dados(servico.SelectFeed(usuario.Id, empresa, null, new[] { 9 })));
            // The like and the comment are saved directly and show up as counts of 1 and 1 after
            // the edit.
            Cadastro.Salvar(new FeedCurtida { IdFeed = lido.Id, Nome = "Ana", Imagem = "ana.png" });
            var comentario = Cadastro.Salvar(new FeedComentario { IdFeed = lido.Id, Nome = "Bia", Comentario = "Oba", Imagem = "bia.png" });

            // The edit carries only Id, texts, clients {8, 9} and an empty media list; afterwards
            // the clients are replaced but foto.jpg is still there, so an empty list does not
            // remove existing media.
            Assert.True(servico.InsertUpdateFeed(new FeedDTO { Id = lido.Id, Titulo = "Festa", Descricao = "Domingo", IdCliente = new[] { 8, 9 }, ListaFeedMidia = new List<FeedMidiaDTO>() }).Sucesso);
            var feed = Web.Dados(servico.SelectFeedPorId(lido.Id, usuario.Id));
            Assert.Equal(new object[] { "Festa", "Domingo", 1, 1 }, new object[] { feed.Titulo, feed.Descricao, feed.QtdeCurtidas, feed.QtdeComentarios });
            Assert.Equal(new[] { 8, 9 }, feed.IdCliente.OrderBy(c => c));
            // SelectFeedPorId turns stored file names into full addresses under the server's files
            // folder, while SelectFeedMidiaPorIdFeed below returns the bare name.
            Assert.Equal("http://127.0.0.1:8080/arquivos/ana.png", Assert.Single(feed.ListaFeedCurtida).Imagem);
            Assert.Equal("Oba", Assert.Single(feed.ListaFeedComentario).Comentario);
            Assert.Equal("http://127.0.0.1:8080/arquivos/foto.jpg", Assert.Single(feed.ListaFeedMidia).Arquivo);

            var midia = Assert.Single(Web.Dados(servico.SelectFeedMidiaPorIdFeed(lido.Id, usuario.Id)));
            Assert.Equal("foto.jpg", midia.Arquivo);
            Assert.True(servico.AtivarDesativarFeedMidia(midia.Id).Sucesso);
            Assert.True(servico.AtivarDesativarFeedComentario(comentario.Id).Sucesso);
            feed = Web.Dados(servico.SelectFeedPorId(lido.Id, usuario.Id));
            Assert.Empty(feed.ListaFeedMidia);
            // Toggling the comment takes it out of the count, which falls from 1 to 0.
            Assert.Equal(0, feed.QtdeComentarios);
            Assert.True(servico.AtivarDesativarFeed(lido.Id).Sucesso);
            // With the post toggled, even a search with no text and no client filter returns
            // nothing.
            Assert.Empty(Web.Dados(servico.SelectFeed(usuario.Id, empresa, null, null)));
        }

        [Fact]
        public void AsHorasDoDiaSaoAsDoExpedienteDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            // The working hours are set directly through the data context before the service reads
            // them.
            using (var contexto = new SydeRo.Context())
            {
                var lida = contexto.Empresas.Find(empresa.Id);
                lida.DataInicioExpediente = new System.DateTime(2021, 1, 1, 8, 0, 0);
                lida.DataFimExpediente = new System.DateTime(2021, 1, 1, 11, 30, 0);
                contexto.SaveChanges();
            }

            // Start 08:00 and end 11:30 give slots on whole hours from the start while before the
            // end: 08:00, 09:00, 10:00, 11:00; a fresh company without these hours gets all 24
            // slots.
            Assert.Equal(new[] { "08:00", "09:00", "10:00", "11:00" }, Web.Dados(Web.Servico.SelectHoraDia(empresa.Id, 0)));
            Assert.Equal(24, Web.Dados(Web.Servico.SelectHoraDia(Cadastro.Empresa().Id, 0)).Count);
        }
    }
}
