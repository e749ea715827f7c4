/*
 * Calls the BS2 operations in the order a client would: token, slip for a sale id, lookup by that
 * same id, then the PDF by the slip's id. The sale id travels as the slip's seuNumero, which is
 * how the lookup finds it. The second test writes each slip id into its sale's Boleto, marks one
 * slip paid through ApisExternas and runs the write-off in process.
 */
using System;
using System.Linq;
using System.Text;
using BririRex.IntegracaoSports.BS2;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// BS2 bank slips (ServiceIntegracaoSports at BS2/ over SOAP): the token, a slip for a sale, the
    /// slip found by the sale's number and its PDF; BaixaBoletoBS2, which no client calls, is run on
    /// the service class as a scheduler would: it carries each open slip's status to its sale.
    /// </summary>
    [Collection("Servidor")]
    public class BS2Tests
    {
        public BS2Tests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OBoletoDaVendaEGeradoEncontradoEImpresso()
        {
            // Due in 20 days; the slip must echo the value, the date as yyyy-MM-dd and the sale
            // id.
            var venda = Registros.Venda(Cadastro.Empresa(), 250.4m, DateTime.Today.AddDays(20));
            var servico = Soap.Canal<IServiceIntegracaoSports>("BS2/ServiceIntegracaoSports.svc");

            var token = servico.SelectAutenticacaoBS2();
            var boleto = servico.GerarBoletoBS2(venda.Id.ToString());
            var encontrado = servico.ObterBoletos(venda.Id.ToString());
            var pdf = servico.ImprimirBoletos(boleto.Data.id);

            Assert.True(token.Sucesso, token.Mensagem);
            Assert.False(string.IsNullOrEmpty(token.Data.access_token));
            Assert.True(boleto.Sucesso, boleto.Mensagem);
            Assert.Equal(venda.Id.ToString(), boleto.Data.seuNumero);
            Assert.Equal(250.4m, boleto.Data.valor);
            Assert.Equal(DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"), boleto.Data.vencimento);
            Assert.Equal(1, boleto.Data.status);
            Assert.Equal(44, boleto.Data.codigoBarras.Length);
            Assert.True(encontrado.Sucesso, encontrado.Mensagem);
            // total comes back as a string, so it is compared with "1".
            Assert.Equal("1", encontrado.Data.total);
            Assert.Equal(boleto.Data.id, encontrado.Data.itens.Single().item.id);
            Assert.True(pdf.Sucesso, pdf.Mensagem);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf.Data, 0, 4));
        }

        [Fact]
        public void ABaixaLevaOPagamentoDoBoletoAVenda()
        {
            var empresa = Registros.EmpresaDeId(28);
            Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
            var servico = Soap.Canal<IServiceIntegracaoSports>("BS2/ServiceIntegracaoSports.svc");
            var paga = Registros.Venda(empresa, 99.9m, DateTime.Today.AddDays(3));
            var aberta = Registros.Venda(empresa, 99.9m, DateTime.Today.AddDays(3));
            string idPago = servico.GerarBoletoBS2(paga.Id.ToString()).Data.id, idAberto = servico.GerarBoletoBS2(aberta.Id.ToString()).Data.id;
            using (var contexto = new SydeRo.Context())
            {
                // Slip ids are stored on the sales so the write-off can match each slip to its
                // sale.
                contexto.VendaSports.Find(paga.Id).Boleto = idPago;
                contexto.VendaSports.Find(aberta.Id).Boleto = idAberto;
                contexto.SaveChanges();
            }
            ApisExternas.Teste("URLBaseBS2", "pagar/" + idPago);

            // Run on a new instance of the service class in this process, not over SOAP.
            new BririRex.IntegracaoSports.BS2.ServiceIntegracaoSports().BaixaBoletoBS2();

            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal(8500, contexto.VendaSports.Find(paga.Id).IdStatusPagamento);
                // The paid sale is expected at 8500, while the unpaid one stays at 8503.
                Assert.Equal(8503, contexto.VendaSports.Find(aberta.Id).IdStatusPagamento);
            }
        }
    }
}
