/*
 * Drives one bank slip through its whole life over the JSON service. It posts a creation and takes
 * the new id from the reply's message, then reads the slip back by that id and checks the stored
 * fields. Last, it cancels the slip and shows that an unknown id is refused.
 */
using System;
using System.Linq;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The sports app's BS2 bank slips over JSON (ServiceAppSports, through the BS2 stand-in of
    /// stubs/WebApis): a slip is created, read by its id and cancelled.
    /// </summary>
    [Collection("Servidor")]
    public class SportsBoletoTests
    {
        /// <summary>
        /// The fixture is received and not kept; every call in the test goes through the static App
        /// helper.
        /// </summary>
        public SportsBoletoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void BoletoECriadoLidoECancelado()
        {
            // Ten hex digits of a fresh GUID make seuNumero different on every run, so runs never
            // share a number.
            var numero = Guid.NewGuid().ToString("N").Substring(0, 10);
            var vencimento = DateTime.Today.AddDays(10).ToString("yyyy-MM-dd");

            var criado = App.Post("ServiceAppSports.svc/CriarBoleto", new
            {
                seuNumero = numero, vencimento, valor = 180.5m,
                cliente = new { nome = "Rosa", documento = "11122233344", tipo = "fisica", email = "r@x.com", endereco = new { cep = "01310200", logradouro = "Av. Paulista", numero = "1000", bairro = "Bela Vista", cidade = "São Paulo", estado = "SP" } },
            });

            Assert.True((bool)criado["Sucesso"], (string)criado["Mensagem"]);
            Assert.StartsWith("Boleto criado com sucesso! Id:", (string)criado["Mensagem"]);
            // The id is whatever follows the last colon of the success message; the read below
            // proves it by matching the slip's own id field.
            var id = ((string)criado["Mensagem"]).Split(':').Last();
            var lido = App.Dados(App.Get("ServiceAppSports.svc/ObterBoletoPorId?Id=" + id));
            Assert.Equal(id, (string)lido["id"]);
            Assert.Equal(numero, (string)lido["seuNumero"]);
            Assert.Equal(180.5m, (decimal)lido["valor"]);
            // Only the first ten characters, the yyyy-MM-dd part, are compared, so any time part
            // in the returned text is ignored.
            Assert.Equal(vencimento, ((string)lido["vencimento"]).Substring(0, 10));

            var cancelado = App.Post("ServiceAppSports.svc/CancelarBoletoPorId", new { id, justificativa = "Desistência" });

            Assert.True((bool)cancelado["Sucesso"], (string)cancelado["Mensagem"]);
            Assert.StartsWith("Boleto cancelado com sucesso! Id:", (string)cancelado["Mensagem"]);
            // An id that matches no slip gives Sucesso false.
            Assert.False((bool)App.Get("ServiceAppSports.svc/ObterBoletoPorId?Id=desconhecido")["Sucesso"]);
        }
    }
}
