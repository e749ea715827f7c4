/*
 * Tests the app's route justification endpoint by posting JSON with WebClient to the address under
 * the JsonBaseAddress setting. After a success reply, the saved justification is found by its
 * unique text. It is checked for route, user, pending status, an empty approval date and a link to
 * the stored request body.
 */
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using WellaNix.Roteirizacao;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Roteirizacao
{
    /// <summary>
    /// The app sends a route justification: ServiceAppEnvio.InsertRotaJustificativa over JSON keeps
    /// the request in JsonRetorno and saves the justification, pending approval, through the repository.
    /// </summary>
    [Collection("Servidor")]
    public class RotaJustificativaTests
    {
        public RotaJustificativaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AJustificativaESalvaPendenteComOJsonRecebido()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var cliente = Cadastro.Salvar(new Cliente { IdEmpresa = empresa.Id });
            var valor = (int)EnumTipoFormulario.Roteiro;
            var rota = Cadastro.Salvar(new Rota { Nome = Cadastro.Unico("Rota "), IdTipoRota = valor, IdStatusRota = valor, IdEmpresa = empresa.Id });
            // This unique text is the only key used to find the saved row, so Single finds exactly
            // this test's justification.
            var texto = Cadastro.Unico("Cliente fechado ");

            var http = new WebClient { Encoding = Encoding.UTF8 };
            // UploadString sends a POST, and the body is serialized JSON encoded as UTF-8.
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            var resposta = JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertRotaJustificativa",
                JsonConvert.SerializeObject(new { IdRota = rota.Id, IdUsuario = usuario.Id, IdCliente = cliente.Id, Justificativa = texto })));

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var salva = contexto.RotaJustificativas.Single(r => r.Justificativa == texto);
                Assert.Equal(rota.Id, salva.IdRota);
                Assert.Equal(usuario.Id, salva.IdUsuario);
                // A new justification is expected at status 6400 with no approval date yet.
                Assert.Equal(6400, salva.IdStatus);
                Assert.Null(salva.DataAprovador);
                // The request is kept as a JsonRetorno of type 1217, and its text must contain the
                // justification that was sent.
                var json = contexto.JsonRetorno.Find(salva.IdJsonRetorno);
                Assert.Equal(1217, json.IdTipoJsonRetorno);
                Assert.Contains(texto, json.Json);
            }
        }
    }
}
