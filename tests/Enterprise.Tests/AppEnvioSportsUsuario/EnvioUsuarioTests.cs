/*
 * Posts the app's user-side sends to ServiceAppEnvio and checks the saved rows, the files on disk
 * and the refusals. File paths are built from appSettings keys plus the stored file name, so the
 * file checks hold only when those settings point where the service writes. Each test creates its
 * own company and user, so it finds its rows by that user's id or by a fresh GUID.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// What the app sends about its user through ServiceAppEnvio: the profile photo and the face
    /// image (files written, rows kept), the password change, the current position and the device
    /// sync (both kept against the fixed JSON record 2369).
    /// </summary>
    [Collection("Servidor")]
    public class EnvioUsuarioTests
    {
        public EnvioUsuarioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void FotoDoPerfilEImagemDaValidacaoFacialSaoGravadas()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var guid = Guid.NewGuid().ToString();

            // App.Png goes as the base64 image. The reply's data is the public URL:
            // UrlSelectImagemPerfil followed by the file name the user row now holds.
            var foto = App.Dados(App.Post("ServiceAppEnvio.svc/InsertImagePerfil", new { IdUsuario = usuario.Id, ImagemBase64 = App.Png }));
            var facial = App.Post("ServiceAppEnvio.svc/InsertImagemValidacaoFacial", new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, GUID = guid, Imagem = App.Png });

            var imagem = App.Ler<Usuario>(usuario.Id).Imagem;
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPerfil"] + imagem, (string)foto);
            Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemPerfil"] + imagem));
            Assert.True((bool)facial["Sucesso"], (string)facial["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var validacao = contexto.ValidacaoFacials.Single(v => v.GUID == guid);
                Assert.Equal(usuario.Id, validacao.IdUsuario);
                // Face images are written to a subfolder named after the company id under
                // UrlInsertImagemValidacaoFacial, joined with backslashes.
                Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemValidacaoFacial"] + @"\" + empresa.Id + @"\" + validacao.Imagem));
            }
            // A body that is not valid base64 is refused, and the next check shows the user keeps
            // the earlier photo name.
            Assert.False((bool)App.Post("ServiceAppEnvio.svc/InsertImagePerfil", new { IdUsuario = usuario.Id, ImagemBase64 = "nada" })["Sucesso"]);
            Assert.Equal(imagem, App.Ler<Usuario>(usuario.Id).Imagem);
        }

        [Fact]
        public void SenhaDoUsuarioETrocadaSoComAAntigaCerta()
        {
            // The second argument of Cadastro.Usuario is the password that the next posts send as
            // SenhaAntiga.
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "antiga");

            var troca = App.Post("ServiceAppEnvio.svc/AlterarSenhaUsuario", new { IdUsuario = usuario.Id, SenhaAntiga = "antiga", SenhaNova = "nova", SenhaConfirmacao = "nova" });
            // This is sent after the first change, so "antiga" no longer matches the stored "nova"
            // and the change must be refused with the old-password message.
            var errada = App.Post("ServiceAppEnvio.svc/AlterarSenhaUsuario", new { IdUsuario = usuario.Id, SenhaAntiga = "antiga", SenhaNova = "outra", SenhaConfirmacao = "outra" });

            Assert.True((bool)troca["Sucesso"], (string)troca["Mensagem"]);
            // The stored Senha is compared as the same plain text that was sent.
            Assert.Equal("nova", App.Ler<Usuario>(usuario.Id).Senha);
            App.Recusa(errada, "A senha antiga está incorreta!");
        }

        [Fact]
        public void PosicaoESincronismoDoAparelhoSaoGravados()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");

            // StatusBateria travels as a string and is kept as the string "77".
            var posicao = App.Post("ServiceAppEnvio.svc/InsertLocalizacaoUsuario", new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, Latitude = -23.5, Longitude = -46.6, StatusBateria = "77", GPS = true });
            var sincronismo = App.Post("ServiceAppEnvio.svc/InsertSincronismo", new { IdUsuario = usuario.Id, VersaoApp = "3.1", NomeAparelho = "Moto", StatusBateria = "50", DataEnvio = "10/03/2026 08:30:00", GPS = true });

            Assert.True((bool)posicao["Sucesso"], (string)posicao["Mensagem"]);
            Assert.True((bool)sincronismo["Sucesso"], (string)sincronismo["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var local = contexto.LocalizacaoUsuarioNovo.Single(l => l.IdUsuario == usuario.Id);
                Assert.Equal(-23.5, local.Latitude);
                Assert.Equal("77", local.StatusBateria);
                // The location row is expected to point at JsonRetorno 2369, a fixed id, not at a
                // row made by this send.
                Assert.Equal(2369, local.IdJsonRetorno);
                var sinc = contexto.Sincronismos.Single(s => s.IdUsuario == usuario.Id);
                Assert.Equal("Moto", sinc.NomeAparelho);
                // DataEnvio is read day first, giving the DateTime built here with 08:30 as its
                // time.
                Assert.Equal(new DateTime(2026, 3, 10, 8, 30, 0), sinc.DataEnvio);
            }
        }
    }
}
