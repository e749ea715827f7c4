/*
 * Calls the app's JSON login endpoint over plain HTTP and reads each reply as a JSON object with
 * Sucesso, Mensagem and Data. Each test seeds its own company and users through Cadastro, so the
 * ids it checks are its own. The tests then check either the ids returned or the single refusal
 * message.
 */
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Usuarios
{
    /// <summary>The app's login: ServiceAppUsuario.SelectLogin over JSON, through UsuarioBusiness and the SelectLogin procedure.</summary>
    [Collection("Servidor")]
    public class LoginTests
    {
        /// <summary>
        /// Taking the shared fixture as a parameter makes xUnit create it once for the Servidor
        /// collection before these tests run; the body needs nothing from it.
        /// </summary>
        public LoginTests(ServidorFixture servidor)
        {
        }

        static JObject Login(string login, string senha)
        {
            // Both values are URL-encoded so that characters such as @ in a password reach the
            // service as typed; the base address comes from the test configuration's appSettings.
            var endereco = System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppUsuario.svc/SelectLogin?login="
                + WebUtility.UrlEncode(login) + "&senha=" + WebUtility.UrlEncode(senha);
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(endereco));
        }

        [Fact]
        public void LoginESenhaCertosDevolvemOUsuarioESuaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s3nh@");

            var resposta = Login(usuario.Login, "s3nh@");

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal(usuario.Id, (int)resposta["Data"]["IdUsuario"]);
            Assert.Equal(empresa.Id, (int)resposta["Data"]["IdEmpresa"]);
        }

        [Fact]
        public void SenhaErradaOuUsuarioInativoSaoRecusados()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "certa");
            var inativo = Cadastro.Usuario(empresa, "certa");
            using (var contexto = new SydeRo.Context())
            {
                contexto.Usuarios.Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }

            // Both cases are checked against one message, so the service gives no different text
            // for a wrong password and for an inactive user.
            foreach (var resposta in new[] { Login(usuario.Login, "errada"), Login(inativo.Login, "certa") })
            {
                Assert.False((bool)resposta["Sucesso"]);
                Assert.Equal("Login ou Senha Inválido!", (string)resposta["Mensagem"]);
            }
        }
    }
}
