/*
 * Each test saves users, roles, hierarchy links or face images straight into the database, then
 * calls one ServiceAppUsuario operation through Chamar and checks Sucesso, Mensagem and Data of
 * the JSON reply. NovoCargo and Subordinado keep the setup short; Subordinado renames each user so
 * the ordering check can rest on chosen names. Every test builds its own company, so rows from
 * other tests do not mix into the lists.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Cargos;
using WellaNix.Global;
using WellaNix.Usuarios;
using WellaNix.ValidacaoFacial;
using Xunit;

namespace Enterprise.Tests.AppUsuario
{
    /// <summary>
    /// The app's user queries: ServiceAppUsuario over JSON, through UsuarioBusiness and the
    /// procedures SelectLoginUsuario, SelectUsuario, SelectUsuarioPorId, SelectSubordinados and
    /// SelectValidacaoFacial.
    /// </summary>
    [Collection("Servidor")]
    public class ServiceAppUsuarioTests
    {
        public ServiceAppUsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Does a GET decoded as UTF-8 on JsonBaseAddress plus the service path and the operation
        /// with its query string, and parses the whole reply; an HTTP error status makes
        /// DownloadString throw WebException, which fails the test.
        /// </summary>
        static JObject Chamar(string operacao)
        {
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppUsuario.svc/" + operacao));
        }

        static Cargo NovoCargo(Empresa empresa, int idTipoCargo)
        {
            return Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico("Cargo "), IdTipoCargo = idTipoCargo, IdEmpresa = empresa.Id });
        }

        /// <summary>
        /// Creates a user, renames it, and links it to the superior from 30 days ago; a null fim
        /// leaves the link open, a past fim ends it.
        /// </summary>
        static Usuario Subordinado(Empresa empresa, Usuario superior, string nome, DateTime? fim = null)
        {
            var usuario = Cadastro.Usuario(empresa, "x");
            using (var contexto = new SydeRo.Context())
            {
                contexto.Usuarios.Find(usuario.Id).Nome = nome;
                contexto.SaveChanges();
            }
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = superior.Id, DataInicio = DateTime.Today.AddDays(-30), DataFim = fim });
            return usuario;
        }

        [Fact]
        public void LoginPeloIdDevolveOUsuarioESuaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s3nh@");

            var resposta = Chamar("SelectLoginUsuario?IdUsuario=" + usuario.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal(usuario.Id, (int)resposta["Data"]["IdUsuario"]);
            Assert.Equal(empresa.Id, (int)resposta["Data"]["IdEmpresa"]);
            // A new user has not accepted the terms yet.
            Assert.False((bool)resposta["Data"]["AceiteTermos"]);
        }

        [Fact]
        public void LoginPeloIdDeUsuarioInativoERecusado()
        {
            var empresa = Cadastro.Empresa();
            var inativo = Cadastro.Usuario(empresa, "x");
            using (var contexto = new SydeRo.Context())
            {
                // The inactive flag is written after creation, so the login query finds an
                // existing but inactive user.
                contexto.Usuarios.Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }

            var resposta = Chamar("SelectLoginUsuario?IdUsuario=" + inativo.Id);

            Assert.False((bool)resposta["Sucesso"]);
            Assert.Equal("erro por favos entrar em contato com o administrador do sistema!", (string)resposta["Mensagem"]);
            // On refusal Data is a JSON null, not a missing property.
            Assert.Equal(JTokenType.Null, resposta["Data"].Type);
        }

        [Fact]
        public void UsuarioVemComOCargoAtualOSuperiorEAImagem()
        {
            var empresa = Cadastro.Empresa();
            var superior = Cadastro.Usuario(empresa, "x");
            var usuario = Cadastro.Usuario(empresa, "x");
            using (var contexto = new SydeRo.Context())
            {
                contexto.Usuarios.Find(usuario.Id).Imagem = "foto.jpg";
                contexto.SaveChanges();
            }
            var antigo = NovoCargo(empresa, 300);
            var atual = NovoCargo(empresa, 301);
            // The old role ended yesterday and the current one starts today, so the reply must
            // pick the one covering today, type 301.
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = antigo.Id, DataInicio = DateTime.Today.AddYears(-1), DataFim = DateTime.Today.AddDays(-1) });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = atual.Id, DataInicio = DateTime.Today });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = superior.Id, DataInicio = DateTime.Today });

            var resposta = Chamar("SelectUsuario?IdUsuario=" + usuario.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var dados = resposta["Data"];
            Assert.Equal(usuario.Nome, (string)dados["Nome"]);
            Assert.Equal(empresa.Id, (int)dados["IdEmpresa"]);
            Assert.Equal(atual.Id, (int)dados["IdCargo"]);
            Assert.Equal(atual.Nome, (string)dados["Cargo"]);
            Assert.Equal(301, (int)dados["IdTipoCargo"]);
            Assert.Equal(superior.Id, (int)dados["IdSuperior"]);
            Assert.Equal(superior.Nome, (string)dados["Superior"]);
            // The image is the configured profile-image address followed by the stored file name.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPerfil"] + "foto.jpg", (string)dados["Imagem"]);
            // The JObject indexer gives null only when a property is missing, so these check that
            // Senha and Login are left out of the reply.
            Assert.Null(dados["Senha"]);
            Assert.Null(dados["Login"]);
        }

        [Fact]
        public void UsuarioPorIdSoVemNaEmpresaDele()
        {
            var empresa = Cadastro.Empresa();
            var outra = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");

            var resposta = Chamar("SelectUsuarioPorId?IdUsuario=" + usuario.Id + "&IdEmpresa=" + empresa.Id);
            // The same user asked under another company must fail with a fixed message.
            var deOutra = Chamar("SelectUsuarioPorId?IdUsuario=" + usuario.Id + "&IdEmpresa=" + outra.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal(usuario.Id, (int)resposta["Data"]["IdUsuario"]);
            Assert.Equal(empresa.Id, (int)resposta["Data"]["IdEmpresa"]);
            Assert.False((bool)deOutra["Sucesso"]);
            Assert.Equal("Erro ao retornar usuário", (string)deOutra["Mensagem"]);
        }

        [Fact]
        public void SubordinadosSaoOsAtivosDoSuperiorHojePorNome()
        {
            var empresa = Cadastro.Empresa();
            var superior = Cadastro.Usuario(empresa, "x");
            var outroSuperior = Cadastro.Usuario(empresa, "x");
            // Bruno is created before Ana, so an order by creation would put him first.
            var bruno = Subordinado(empresa, superior, Cadastro.Unico("Bruno "));
            var ana = Subordinado(empresa, superior, Cadastro.Unico("Ana "));
            // This link ended yesterday, so Carlos is left out.
            Subordinado(empresa, superior, Cadastro.Unico("Carlos "), DateTime.Today.AddDays(-1));
            var inativo = Subordinado(empresa, superior, Cadastro.Unico("Dora "));
            // Eva reports to another superior and must not appear.
            Subordinado(empresa, outroSuperior, Cadastro.Unico("Eva "));
            using (var contexto = new SydeRo.Context())
            {
                contexto.Usuarios.Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }
            var cargo = NovoCargo(empresa, 301);
            // Only Ana gets a role, which is why the role fields are checked on lista[0].
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = ana.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today });

            var resposta = Chamar("SelectSubordinados?IdSuperior=" + superior.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var lista = ((JArray)resposta["Data"]["Lista"]).Cast<JObject>().ToList();
            // Ana then Bruno is the reverse of creation order, so the list follows the names.
            Assert.Equal(new[] { ana.Id, bruno.Id }, lista.Select(s => (int)s["IdUsuario"]));
            Assert.All(lista, s => Assert.Equal(superior.Id, (int)s["IdSuperior"]));
            Assert.Equal(cargo.Nome, (string)lista[0]["Cargo"]);
            Assert.Equal(cargo.Id, (int)lista[0]["IdCargo"]);
        }

        [Fact]
        public void ValidacaoFacialDevolveAImagemMaisRecenteDoUsuarioNaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var outra = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // The image saved first becomes the newest only because the second one is backdated a
            // day below; the one of the other company is never returned.
            var recente = Cadastro.Salvar(new ValidacaoFacial { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, GUID = Guid.NewGuid().ToString(), Imagem = "recente.jpg" });
            var antiga = Cadastro.Salvar(new ValidacaoFacial { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, GUID = Guid.NewGuid().ToString(), Imagem = "antiga.jpg" });
            Cadastro.Salvar(new ValidacaoFacial { IdUsuario = usuario.Id, IdEmpresa = outra.Id, GUID = Guid.NewGuid().ToString(), Imagem = "outra.jpg" });
            using (var contexto = new SydeRo.Context())
            {
                contexto.ValidacaoFacials.Find(antiga.Id).DataInclusao = DateTime.Now.AddDays(-1);
                contexto.SaveChanges();
            }

            var resposta = Chamar("SelectValidacaoFacial?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal(recente.GUID, (string)resposta["Data"]["GUID"]);
            Assert.Equal(empresa.Id, (int)resposta["Data"]["IdEmpresa"]);
            // The image is the configured face-image address followed by the stored file name.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemValidacaoFacial"] + "recente.jpg", (string)resposta["Data"]["Imagem"]);
        }
    }
}
