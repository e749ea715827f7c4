/*
 * Posts a mood, then checks the stored mood and the JsonRetorno row holding the request text. It
 * then posts a different mood under the same GUID. The final read shows that the repeat was
 * answered with Sucesso but left the first mood untouched. Each read uses its own SydeRo.Context.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvio
{
    /// <summary>
    /// The app sends the user's mood: ServiceAppEnvio.InsertHumor over JSON keeps the request in
    /// JsonRetorno and ProcessoHumor saves it (HumorBusiness) unless its GUID was already received
    /// (SelectExisteHumor).
    /// </summary>
    [Collection("Servidor")]
    public class HumorTests
    {
        public HumorTests(ServidorFixture servidor)
        {
        }

        static JObject Enviar(object humor)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertHumor",
                JsonConvert.SerializeObject(humor)));
        }

        [Fact]
        public void OHumorEGravadoComOJsonEOGuidRepetidoEIgnorado()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var guid = Guid.NewGuid().ToString();

            var resposta = Enviar(new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdTipoHumor = (int)EnumTipoHumor.Motivado, Observacao = "Dia bom", GUID = guid });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var humor = contexto.Humors.Single(h => h.GUID == guid);
                Assert.Equal(usuario.Id, humor.IdUsuario);
                Assert.Equal(empresa.Id, humor.IdEmpresa);
                // This compares with a literal, not with the enum value that was sent, so a change
                // to EnumTipoHumor's values would fail here.
                Assert.Equal(6805, humor.IdTipoHumor);
                Assert.Equal("Dia bom", humor.Observacao);
                Assert.True(humor.Ativo);
                // The mood links to its JsonRetorno row through IdJsonRetorno, and Find looks that
                // row up by this key; the GUID inside its text ties it to this request.
                var json = contexto.JsonRetorno.Find(humor.IdJsonRetorno);
                Assert.Equal(1215, json.IdTipoJsonRetorno);
                Assert.Contains(guid, json.Json);
            }

            // The same GUID again is taken as already received: no second mood.
            Assert.True((bool)Enviar(new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdTipoHumor = (int)EnumTipoHumor.Triste, GUID = guid })["Sucesso"]);
            // The repeat sent Triste and no Observacao; a type still equal to 6805 shows that it
            // was not applied.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(6805, contexto.Humors.Single(h => h.GUID == guid).IdTipoHumor);
        }
    }
}
