/*
 * Creates a news item by one user and has another user like it twice through the JSON endpoint. It
 * checks the stored like after the first post and the row count after the second. Neither post
 * carries a GUID, so the repeat cannot be told apart by a GUID here.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppEnvio
{
    /// <summary>
    /// The app likes a news item: ServiceAppEnvio.InsertNoticiaLike over JSON runs ProcessoNoticiaLike,
    /// which asks SelectExisteNoticiaLike first and saves one like per user and news item.
    /// </summary>
    [Collection("Servidor")]
    public class NoticiaLikeTests
    {
        public NoticiaLikeTests(ServidorFixture servidor)
        {
        }

        static JObject Enviar(object like)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertNoticiaLike",
                JsonConvert.SerializeObject(like)));
        }

        [Fact]
        public void OLikeRepetidoNaoEGravadoDeNovo()
        {
            var empresa = Cadastro.Empresa();
            var autor = Cadastro.Usuario(empresa, "senha");
            var leitor = Cadastro.Usuario(empresa, "senha");
            var noticia = Cadastro.Salvar(new Noticia { Titulo = Cadastro.Unico("Notícia "), Descricao = "Texto", IdEmpresa = empresa.Id, IdUsuario = autor.Id, DataReferencia = DateTime.Today });

            var resposta = Enviar(new { IdNoticia = noticia.Id, IdUsuario = leitor.Id });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // Single by IdNoticia holds because the news item was created in this test.
                var like = contexto.NoticiaLike.Single(l => l.IdNoticia == noticia.Id);
                Assert.Equal(leitor.Id, like.IdUsuario);
                Assert.True(like.Ativo);
                // A fresh like has no update date yet.
                Assert.Null(like.DataAtualizacao);
            }

            Assert.True((bool)Enviar(new { IdNoticia = noticia.Id, IdUsuario = leitor.Id })["Sucesso"]);
            // There is one row after the second post, even though that post also reported Sucesso.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.NoticiaLike.Count(l => l.IdNoticia == noticia.Id));
        }
    }
}
