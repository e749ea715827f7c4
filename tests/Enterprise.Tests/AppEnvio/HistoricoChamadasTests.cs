/*
 * Posts one call record, checks how it was stored, then posts it again with the same GUID and
 * counts the rows. The first read pins down the cleaning of the number and the day-first parsing
 * of the date. The second shows that the repeat is answered with Sucesso yet adds no row. Enviar
 * posts UTF-8 JSON to the operation under JsonBaseAddress and parses the reply, so an HTTP error
 * status fails the test with an exception.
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

namespace Enterprise.Tests.AppEnvio
{
    /// <summary>
    /// The app sends a phone call from the user's log: ServiceAppEnvio.InsertHistoricoChamadas over JSON
    /// strips the number's spaces and dashes and ProcessoHistoricoChamadas saves the call
    /// (HistoricoChamadasBusiness) unless SelectExisteHistoricoChamadas finds it already received.
    /// </summary>
    [Collection("Servidor")]
    public class HistoricoChamadasTests
    {
        public HistoricoChamadasTests(ServidorFixture servidor)
        {
        }

        static JObject Enviar(object chamada)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertHistoricoChamadas",
                JsonConvert.SerializeObject(chamada)));
        }

        [Fact]
        public void AChamadaEGravadaComONumeroLimpoEUmaVezSo()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");
            var guid = Guid.NewGuid().ToString();

            var resposta = Enviar(new { IdUsuario = usuario.Id, Contato = "Loja Centro", Numero = "11 98765-4321", Tipo = "Saída", Data = "31/12/2025 14:03:20", Duracao = "00:02:15", GUID = guid });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal("Chamada incluída com sucesso!", (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var chamada = contexto.HistoricoChamadas.Single(h => h.GUID == guid);
                Assert.Equal(usuario.Id, chamada.IdUsuario);
                // The sent "11 98765-4321" loses its space and its dash.
                Assert.Equal("11987654321", chamada.Numero);
                // Read day first, with seconds: 31 December 2025 at 14:03:20.
                Assert.Equal(new DateTime(2025, 12, 31, 14, 3, 20), chamada.Data);
                Assert.Equal("Loja Centro", chamada.Contato);
                // Duracao is compared with the exact string that was sent.
                Assert.Equal("00:02:15", chamada.Duracao);
            }

            // The same GUID again is taken as already received: no second row.
            Assert.True((bool)Enviar(new { IdUsuario = usuario.Id, Contato = "Loja Centro", Numero = "11 98765-4321", Tipo = "Saída", Data = "31/12/2025 14:03:20", Duracao = "00:02:15", GUID = guid })["Sucesso"]);
            // Counting rather than using Single makes a duplicate fail as a count of 2 instead of
            // as an exception.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.HistoricoChamadas.Count(h => h.GUID == guid));
        }
    }
}
