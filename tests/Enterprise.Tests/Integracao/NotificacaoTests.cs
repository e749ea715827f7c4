using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The app's SendNotificacao (ServiceAppEnvio over JSON, company 29): the new-lead push goes to
    /// the device token the app keeps in the realtime database, through the push service, and is
    /// recorded as a notification; a user without a token gets none.
    /// </summary>
    [Collection("Servidor")]
    public class NotificacaoTests
    {
        public NotificacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ONovoLeadVaiParaOTokenDoUsuarioEFicaRegistrado()
        {
            var empresa = Registros.EmpresaDeId(29);
            var usuario = Cadastro.Usuario(empresa, "senha");
            var semToken = Cadastro.Usuario(empresa, "senha");
            string token = "tk-" + Guid.NewGuid().ToString("N");
            ApisExternas.Gravar("URLBaseFirebaseDatabase", "contato/Empresa 29/_id_" + usuario.Id + ".json", new JObject { ["-Napp"] = new JObject { ["token"] = token, ["nome"] = usuario.Nome } });

            var enviado = AppEnvioSportsUsuario.App.Post("ServiceAppEnvio.svc/SendNotificacao", new { IdUsuario = usuario.Id, IdEmpresa = 29, NovoLead = true });
            var naoEnviado = AppEnvioSportsUsuario.App.Post("ServiceAppEnvio.svc/SendNotificacao", new { IdUsuario = semToken.Id, IdEmpresa = 29, NovoLead = true });

            Assert.True((bool)enviado["Sucesso"], (string)enviado["Mensagem"]);
            Assert.True((bool)naoEnviado["Sucesso"], (string)naoEnviado["Mensagem"]);
            var mensagem = ((JArray)ApisExternas.Ler("URLBaseFCM", "_teste/mensagens")).Single(m => (string)m["to"] == token);
            Assert.Equal("Lead", (string)mensagem["data"]["Titulo"]);
            using (var contexto = new SydeRo.Context())
            {
                var notificacao = contexto.Notificacao.Single(n => n.IdUsuario == usuario.Id);
                Assert.Equal("Lead", notificacao.Titulo);
                Assert.Equal("Novo lead disponível", notificacao.Mensagem);
                Assert.False(contexto.Notificacao.Any(n => n.IdUsuario == semToken.Id));
            }
        }
    }
}
