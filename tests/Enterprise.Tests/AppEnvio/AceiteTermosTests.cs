using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.AppEnvio
{
    /// <summary>
    /// The app records the user's acceptance of the terms: ServiceAppEnvio.InsertAceiteTermos over JSON
    /// saves, through AceiteTermosBusiness, one active acceptance per user with its IP and device ids.
    /// </summary>
    [Collection("Servidor")]
    public class AceiteTermosTests
    {
        public AceiteTermosTests(ServidorFixture servidor)
        {
        }

        static JObject Enviar(object aceite)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertAceiteTermos",
                JsonConvert.SerializeObject(aceite)));
        }

        [Fact]
        public void OAceiteEGravadoUmaVezSoPorUsuario()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");

            var resposta = Enviar(new { IdUsuario = usuario.Id, IP = "10.0.0.7", ImeiPrimario = "356938035643809", ImeiSecundario = "356938035643817" });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal("Termos aceitos com sucesso!", (string)resposta["Mensagem"]);

            // A second acceptance is answered the same way and keeps the first one's data.
            var repetida = Enviar(new { IdUsuario = usuario.Id, IP = "10.0.0.99", ImeiPrimario = "outro" });

            Assert.True((bool)repetida["Sucesso"], (string)repetida["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var aceite = contexto.AceiteTermos.Single(a => a.IdUsuario == usuario.Id);
                Assert.True(aceite.Ativo);
                Assert.Equal("10.0.0.7", aceite.IP);
                Assert.Equal("356938035643809", aceite.ImeiPrimario);
                Assert.Equal("356938035643817", aceite.ImeiSecundario);
            }
        }
    }
}
