/*
 * Tests news registration over SOAP, where one call writes the news, every attached media item and
 * the link rows between them. The first test follows the link from the news to its media in the
 * database. The second sends one good and one bad media item and checks that nothing at all was
 * kept. Midia builds a valid media DTO for a given user, so the only field that differs is the one
 * a test changes.
 */
using System.Collections.Generic;
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal
{
    /// <summary>
    /// ServiceWebGlobal.InsertNoticia over SOAP: ProcessoCadastroNoticia writes the news, each of its
    /// media (TreinamentoBusiness) and their links (NoticiaMidiaBusiness) in one transaction.
    /// </summary>
    [Collection("Servidor")]
    public class NoticiaTests
    {
        public NoticiaTests(ServidorFixture servidor)
        {
        }

        static TreinamentoCadastroDTO Midia(WellaNix.Usuarios.Usuario usuario, string descricao)
        {
            int tipo;
            // The lowest Valor Id serves as both media type and file type, so the DTO points at
            // rows that exist without relying on fixed keys; Min throws if the table is empty.
            using (var contexto = new SydeRo.Context())
                tipo = contexto.Set<WellaNix.Global.Valor>().Min(v => v.Id);
            return new TreinamentoCadastroDTO { Descricao = descricao, NomeArquivo = "notícia.png", Extensao = "png", Tamanho = "10", IdTipoMidia = tipo, IdTipoArquivo = tipo, IdUsuario = usuario.Id, IdEmpresa = usuario.IdEmpresa.Value, DataInicio = new System.DateTime(2020, 12, 1), DataFim = new System.DateTime(2020, 12, 31) };
        }

        [Fact]
        public void ANoticiaEGravadaComSuaMidiaLigada()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");
            var titulo = Cadastro.Unico("Notícia ");

            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").InsertNoticia(new NoticiaCadastroDTO
            {
                Titulo = titulo, Descricao = "Texto", IdEmpresa = usuario.IdEmpresa.Value, IdUsuario = usuario.Id, DataReferencia = "25/12/2020",
                ListaMidia = new List<TreinamentoCadastroDTO> { Midia(usuario, "Foto") }
            });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Notícia salva com sucesso", retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var noticia = contexto.Noticias.Single(n => n.Titulo == titulo);
                Assert.True(noticia.Ativo);
                Assert.Equal(new System.DateTime(2020, 12, 25), noticia.DataReferencia);
                var ligacao = contexto.Set<WellaNix.Global.NoticiaMidia>().Single(l => l.IdNoticia == noticia.Id);
                var midia = contexto.Set<WellaNix.Treinamento.Midia>().Find(ligacao.IdMidia);
                Assert.Equal("Foto", midia.Descricao);
                // The file name was sent as notícia.png, and the stored name is expected without
                // the accent.
                Assert.Equal("noticia.png", midia.NomeArquivo);
            }
        }

        [Fact]
        public void UmaMidiaInvalidaDesfazANoticia()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");
            var titulo = Cadastro.Unico("Notícia ");

            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").InsertNoticia(new NoticiaCadastroDTO
            {
                Titulo = titulo, Descricao = "Texto", IdEmpresa = usuario.IdEmpresa.Value, IdUsuario = usuario.Id, DataReferencia = "25/12/2020",
                ListaMidia = new List<TreinamentoCadastroDTO> { Midia(usuario, "Foto"), Midia(usuario, null) }
            });

            Assert.False(retorno.Sucesso);
            Assert.Equal("Erro ao incluir notícia", retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                Assert.False(contexto.Noticias.Any(n => n.Titulo == titulo));
                // There is no media row for the user, which proves the first, valid media item was
                // rolled back together with the news.
                Assert.False(contexto.Set<WellaNix.Treinamento.Midia>().Any(m => m.IdUsuario == usuario.Id));
            }
        }
    }
}
