/*
 * Creates sales and matching charges on the gateway named by URLBaseAsaas, then runs the robot and
 * reads the database back. The first test marks one charge paid through ApisExternas and saves a
 * cash-flow row per sale carrying the charge id in IdIntegracao. It then checks both sales after
 * AtualizaBoletoAsaas over SOAP. The second creates only a charge, with no cash-flow row, and
 * checks that the adjustment builds the row from the gateway's data. IdIntegracao is what links
 * each database row to its charge.
 */
using System;
using System.Linq;
using BririRex.IntegracaoSports.Asaas;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The Asaas slip robot (ServiceIntegracaoSports at Asaas/): AtualizaBoletoAsaas over SOAP reads
    /// each open slip of the company at the gateway and carries its status to the cash flow and the
    /// sale; AjustarBoletoAsaasTmp and RenovacaoManualBoletoAsaas, which no client calls, are run on
    /// the service class as a scheduler would.
    /// </summary>
    [Collection("Servidor")]
    public class AsaasTests
    {
        public AsaasTests(ServidorFixture servidor)
        {
        }

        /// <summary>A charge at the gateway for the sale, as the emission creates it.</summary>
        static string Cobranca(VendaSports venda, DateTime vencimento)
        {
            // A customer is created first because the payment body needs its id. The sale id goes
            // in externalReference, and the charge value is always 120.5 whatever the sale's own
            // value.
            var http = new System.Net.WebClient();
            http.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
            string url = System.Configuration.ConfigurationManager.AppSettings["URLBaseAsaas"];
            var cliente = JObject.Parse(http.UploadString(url + "customers", "{\"name\":\"Responsável\",\"cpfCnpj\":\"12345678909\"}"));
            http.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
            var cobranca = JObject.Parse(http.UploadString(url + "payments", new JObject
            {
                ["customer"] = cliente["id"], ["billingType"] = "BOLETO", ["value"] = 120.5m,
                ["dueDate"] = vencimento.ToString("yyyy-MM-dd"), ["externalReference"] = venda.Id.ToString(), ["description"] = "Parcela 1/1",
            }.ToString()));
            return (string)cobranca["id"];
        }

        [Fact]
        public void OBoletoPagoNoGatewayFicaPagoNoFluxoDeCaixaENaVenda()
        {
            var empresa = Registros.EmpresaDeId(43);
            // Both sales start in status 100003; one is due in ten days and the other is ten days
            // overdue.
            var pago = Registros.Venda(empresa, 120.5m, DateTime.Today.AddDays(10), 100003);
            var vencido = Registros.Venda(empresa, 120.5m, DateTime.Today.AddDays(-10), 100003);
            string idPago = Cobranca(pago, DateTime.Today.AddDays(10)), idVencido = Cobranca(vencido, DateTime.Today.AddDays(-10));
            // Only the first charge is marked paid at the gateway; the overdue one stays open.
            ApisExternas.Teste("URLBaseAsaas", "pagar/" + idPago);
            // Each row starts in status 8503 holding its charge id, and each gets a new user of
            // the company.
            foreach (var (venda, id) in new[] { (pago, idPago), (vencido, idVencido) })
                Dados.Cadastro.Salvar(new FluxoCaixa
                {
                    IdTipoFluxoCaixa = 8600, IdTipoStatusPagamento = 8503, DataVencimento = venda.DataVencimento, Valor = 120.5m,
                    IdVendaSports = venda.Id, IdUsuario = Dados.Cadastro.Usuario(empresa, "senha").Id, IdEmpresa = empresa.Id, IdCliente = venda.IdCliente, IdIntegracao = id,
                });

            var retorno = Soap.Canal<IServiceIntegracaoSports>("Asaas/ServiceIntegracaoSports.svc").AtualizaBoletoAsaas();

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var fluxoPago = contexto.FluxoCaixas.Single(f => f.IdIntegracao == idPago);
                Assert.Equal(8500, fluxoPago.IdTipoStatusPagamento);
                // The payment date is today, the day the robot ran.
                Assert.Equal(DateTime.Today, fluxoPago.DataPagamento);
                Assert.Equal(8500, contexto.VendaSports.Find(pago.Id).IdStatusPagamento);
                Assert.Equal(8501, contexto.FluxoCaixas.Single(f => f.IdIntegracao == idVencido).IdTipoStatusPagamento);
                // The overdue charge moves its row to 8501 and its sale to 100004, while the paid
                // one moves both row and sale to 8500.
                Assert.Equal(100004, contexto.VendaSports.Find(vencido.Id).IdStatusPagamento);
                // The robot must have written a success audit entry among the five latest audit
                // rows.
                Assert.Contains(contexto.Auditorias.OrderByDescending(a => a.Id).Take(5).ToList(), a => a.Depois.Contains("Processado com sucesso"));
            }
        }

        [Fact]
        public void OAjusteTrazAoFluxoDeCaixaOsBoletosQueSoOGatewayTem()
        {
            // A new company with one user and no cash-flow row, so the adjustment has to create
            // the row itself.
            var empresa = Dados.Cadastro.Empresa();
            Dados.Cadastro.Usuario(empresa, "senha");
            // The sale is 80 but the charge made by Cobranca is 120.5, and the row is expected at
            // 120.5, so the value comes from the gateway.
            var venda = Registros.Venda(empresa, 80m, DateTime.Today.AddDays(5), 100003);
            string id = Cobranca(venda, DateTime.Today.AddDays(5));
            var servico = new BririRex.IntegracaoSports.Asaas.ServiceIntegracaoSports();

            // Both run in process on one instance, and each must report success.
            var ajuste = servico.AjustarBoletoAsaasTmp();
            var renovacao = servico.RenovacaoManualBoletoAsaas();

            Assert.True(ajuste.Sucesso, ajuste.Mensagem);
            Assert.True(renovacao.Sucesso, renovacao.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var fluxo = contexto.FluxoCaixas.Single(f => f.IdVendaSports == venda.Id);
                Assert.Equal(id, fluxo.IdIntegracao);
                Assert.Equal(8503, fluxo.IdTipoStatusPagamento);
                Assert.Equal(120.5m, fluxo.Valor);
                Assert.Equal(DateTime.Today.AddDays(5), fluxo.DataVencimento);
                Assert.Equal("Parcela 1/1", fluxo.Observacao);
                // The Boleto field ends with /b/ followed by the charge id.
                Assert.EndsWith("/b/" + id, fluxo.Boleto);
            }
        }
    }
}
