/*
 * One fact creates a slip with a unique seuNumero, due in ten days. It reads and cancels the slip
 * by the id that creation returns, then tries to cancel it a second time. The id is cut from the
 * creation message, so that message must end with "Id:" followed by the id. All calls run before
 * the assertions check their results.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.IntegracaoSports.BS2;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A BS2 slip made, read and cancelled from the web front end over SOAP, through the web APIs
    /// stand-in; a second cancellation is refused by the bank.
    /// </summary>
    [Collection("Servidor")]
    public class BoletoBS2Tests
    {
        public BoletoBS2Tests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OBoletoECriadoLidoECancelado()
        {
            var s = Web.Servico();
            var seuNumero = Cadastro.Unico("S");
            var boleto = new DadosBoletoDTO { seuNumero = seuNumero, vencimento = DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"), valor = 120.5m };
            // cliente is filled field by field, so DadosBoletoDTO must already hold an instance of
            // it.
            boleto.cliente.nome = "Aluno"; boleto.cliente.documento = "12345678909"; boleto.cliente.tipo = "fisica";

            var criado = s.CriarBoleto(boleto);
            Assert.True(criado.Sucesso, criado.Mensagem);
            // IndexOf("Id:") + 3 skips the marker itself; for a message ending in "Id:abc", the id
            // is "abc".
            var id = criado.Mensagem.Substring(criado.Mensagem.IndexOf("Id:") + 3);
            var lido = s.ObterBoletoPorId(id);
            var cancelado = s.CancelarBoletoPorId(new CancelamentoBoletoBS2DTO { id = id, justificativa = "Desistência" });
            var outra = s.CancelarBoletoPorId(new CancelamentoBoletoBS2DTO { id = id, justificativa = "De novo" });

            // The raw JSON returned on creation must carry the same id that was cut from the
            // message.
            Assert.Contains("\"id\":\"" + id + "\"", (string)criado.Data);
            Assert.True(lido.Sucesso, lido.Mensagem);
            Assert.Contains("\"seuNumero\":\"" + seuNumero + "\"", (string)lido.Data);
            Assert.True(cancelado.Sucesso, cancelado.Mensagem);
            Assert.StartsWith("Boleto cancelado com sucesso! Id:", cancelado.Mensagem);
            // The second cancellation of the same id must fail.
            Assert.False(outra.Sucesso);
        }
    }
}
