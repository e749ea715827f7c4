/*
 * Posts a check-in and then a check-out under one GUID and reads the stored row back after each
 * post. Cadastro supplies the company, user and client the requests refer to. A GUID made fresh
 * for the run keeps each Single look-up to this test's row. The second post resends check-in
 * values unlike those of the first, so the last asserts show which fields a check-out can change.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using Xunit;

namespace Enterprise.Tests.AppEnvio
{
    /// <summary>
    /// The app sends a field check: ServiceAppEnvio.InsertUpdateCheckFuncionalidade over JSON has
    /// CheckFuncionalidadeBusiness insert the check-in, and a later call with the same GUID fill in
    /// only its check-out.
    /// </summary>
    [Collection("Servidor")]
    public class CheckFuncionalidadeTests
    {
        /// <summary>
        /// Takes the shared fixture of the "Servidor" collection and keeps nothing from it; xUnit
        /// runs the tests of one collection one after another, not in parallel.
        /// </summary>
        public CheckFuncionalidadeTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Posts the object as UTF-8 JSON to the operation under JsonBaseAddress and parses the
        /// reply; an HTTP error status makes UploadString throw, which fails the test.
        /// </summary>
        static JObject Enviar(object check)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertUpdateCheckFuncionalidade",
                JsonConvert.SerializeObject(check)));
        }

        [Fact]
        public void OCheckOutCompletaOCheckInDoMesmoGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var cliente = Cadastro.Salvar(new Cliente { IdEmpresa = empresa.Id });
            var guid = Guid.NewGuid().ToString();

            var entrada = Enviar(new { IdEmpresa = empresa.Id, IdCliente = cliente.Id, IdUsuario = usuario.Id, LatitudeIn = -23.5, LongitudeIn = -46.6, CheckIn = "31/12/2025 08:05", BateriaIn = "90", RedeIn = "4G", VersaoApp = "2.1", GUID = guid });

            // The service's Mensagem is passed as the assertion message, so a failure shows the
            // service's own reason.
            Assert.True((bool)entrada["Sucesso"], (string)entrada["Mensagem"]);
            Assert.Equal("Check salvo com sucesso!", (string)entrada["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var check = contexto.CheckFuncionalidades.Single(c => c.GUID == guid);
                // The expected value shows the text is read day first: "31/12/2025 08:05" becomes
                // 31 December 2025 at 08:05.
                Assert.Equal(new DateTime(2025, 12, 31, 8, 5, 0), check.CheckIn);
                Assert.Null(check.CheckOut);
                Assert.Equal(cliente.Id, check.IdCliente);
            }

            // The check-out only fills its own fields; the check-in sent again is not taken.
            var saida = Enviar(new { IdEmpresa = empresa.Id, IdCliente = cliente.Id, IdUsuario = usuario.Id, LatitudeIn = 1.0, LatitudeOut = -23.6, LongitudeOut = -46.7, CheckIn = "01/01/2026 00:00", CheckOut = "31/12/2025 18:30", BateriaIn = "5", BateriaOut = "40", RedeOut = "WiFi", GUID = guid });

            Assert.True((bool)saida["Sucesso"], (string)saida["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var check = contexto.CheckFuncionalidades.Single(c => c.GUID == guid);
                // The second post sent CheckIn 01/01/2026 00:00, LatitudeIn 1.0 and BateriaIn "5";
                // the row still holds 08:05, -23.5 and "90" from the first.
                Assert.Equal(new DateTime(2025, 12, 31, 8, 5, 0), check.CheckIn);
                Assert.Equal(new DateTime(2025, 12, 31, 18, 30, 0), check.CheckOut);
                Assert.Equal(-23.5, check.LatitudeIn);
                Assert.Equal(-23.6, check.LatitudeOut);
                Assert.Equal("90", check.BateriaIn);
                Assert.Equal("40", check.BateriaOut);
                Assert.Equal("WiFi", check.RedeOut);
                Assert.NotNull(check.DataAtualizacao);
            }
        }
    }
}
