/*
 * Covers the dictionary lookups and the profile picture. SelectDicionario returns the terms of the
 * user's language, and falls back to the company's language when the user has none.
 * SelectDicionarioIdiomaPadrao returns the terms of language 1. The picture test stores a real old
 * file name on the user, and expects the new name to be saved, its public URL returned and the old
 * file deleted.
 */
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// ServiceWebGlobal over SOAP: SelectDicionario (the terms of the user's language, else of the company's),
    /// SelectDicionarioIdiomaPadrao (of the configured language) and InsertUpdateImagemPerfil (the new picture, the
    /// old file deleted).
    /// </summary>
    [Collection("Servidor")]
    public class DicionarioPerfilTests
    {
        /// <summary>
        /// xUnit passes the shared "Servidor" fixture, so the SOAP server is running. Nothing is
        /// stored.
        /// </summary>
        public DicionarioPerfilTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ODicionarioEODoIdiomaDoUsuarioOuDaEmpresa()
        {
            // Idioma keys are supplied by the caller.
            var ingles = Cadastro.Salvar(new Idioma { Id = 2000000 + System.Math.Abs(System.Guid.NewGuid().GetHashCode() % 1000000), Descricao = "Inglês" });
            // The first key lies between 2000000 and 2999999, so this one lies between 3000000 and
            // 3999999, and the two can never collide.
            var espanhol = Cadastro.Salvar(new Idioma { Id = ingles.Id + 1000000, Descricao = "Espanhol" });
            Cadastro.Salvar(new Dicionario { IdIdioma = ingles.Id, Termo = "txtSair", Traducao = "Exit" });
            Cadastro.Salvar(new Dicionario { IdIdioma = espanhol.Id, Termo = "txtSair", Traducao = "Salir" });
            // The term name is unique, so Contains can find this term among everything language 1
            // already holds.
            var padrao = Cadastro.Salvar(new Dicionario { IdIdioma = 1, Termo = Cadastro.Unico("txt"), Traducao = "Sair" });
            var empresa = Cadastro.Empresa();
            using (var contexto = new SydeRo.Context())
            {
                // The company's language is set directly in the database, so the user without a
                // language falls back to Spanish.
                contexto.Empresas.Find(empresa.Id).IdIdioma = espanhol.Id;
                contexto.SaveChanges();
            }
            // This user has a language of its own, English, which must win over the company's.
            var usuario = Cadastro.Salvar(new WellaNix.Usuarios.Usuario { Nome = "U", Login = Cadastro.Unico("l"), Senha = "s", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia, IdIdioma = ingles.Id });
            var semIdioma = Cadastro.Usuario(empresa, "s");
            var servico = Web.Servico;

            // Each new language holds only "txtSair", so Single also proves that no other
            // language's terms leak in.
            Assert.Equal("Exit", Assert.Single(Web.Dados(servico.SelectDicionario(usuario.Id, empresa.Id))).Traducao);
            Assert.Equal("Salir", Assert.Single(Web.Dados(servico.SelectDicionario(semIdioma.Id, empresa.Id))).Traducao);
            Assert.Contains(Web.Dados(servico.SelectDicionarioIdiomaPadrao()), d => d.Termo == padrao.Termo);
        }

        [Fact]
        public void ANovaImagemDoPerfilApagaAAntiga()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            // The old picture is a real file, so its deletion can be observed.
            var antiga = Path.Combine(Path.GetTempPath(), Cadastro.Unico("perfil") + ".png");
            File.WriteAllText(antiga, "png");
            using (var contexto = new SydeRo.Context())
            {
                // Imagem holds only the file name, not the path.
                contexto.Usuarios.Find(usuario.Id).Imagem = Path.GetFileName(antiga);
                contexto.SaveChanges();
            }

            var retorno = Web.Servico.InsertUpdateImagemPerfil(usuario.Id, "nova.png");

            Assert.Equal("Imagem do perfil alterada com sucesso!", retorno.Mensagem);
            // Data returns the new picture's name under the service's file address.
            Assert.Equal("http://127.0.0.1:8080/arquivos/nova.png", retorno.Data);
            Assert.Equal("nova.png", Web.Ler<WellaNix.Usuarios.Usuario>(usuario.Id).Imagem);
            // The service is expected to delete the file named by the previous Imagem value.
            Assert.False(File.Exists(antiga));
        }
    }
}
