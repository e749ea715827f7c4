/*
 * Checks the sales follow-up calls through SOAP against one approved order and a goal for today's
 * month. The Vendas helper creates the company, users, clients and product, and it places the
 * orders. Ana's order of 2 × 10 is moved to Aprovado directly in the database. Bia's order of 1 ×
 * 5 keeps the status that Pedir gave it. The daily, monthly, chart and coverage calls are expected
 * to see only ana's 20. The sales report filtered on Realizado is expected to see only bia's 5.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Pedidos;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The sales follow-up of ServiceWebGlobal over SOAP: SelectAcompanhamentoDiarioPedido (sales against the morning
    /// goals, per seller and product, in the status asked), SelectAcompanhamentoDiarioPedidoAcumulado (the month, approved),
    /// SelectAcompanhamentoDiarioPedidoGrafico (per day with total, mean and trend), SelectCoberturaDashboard (the
    /// portfolio's planned, visited and bought clients) and SelectRelatorioVendas (the items sold).
    /// </summary>
    [Collection("Servidor")]
    public class VendasTests
    {
        public VendasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsVendasAprovadasVoltamContraAMetaNoDiaNoMesENaCobertura()
        {
            var vendas = new Vendas();
            var v = vendas.V;
            var ana = v.Usuario();
            var bia = v.Usuario();
            var loja = v.Cliente();
            var outra = v.Cliente();
            var produto = v.Produto();
            var hoje = DateTime.Today;
            v.Planejar(ana, loja, hoje);
            // Outra is only in ana's portfolio and is never planned or bought from. It is expected
            // as a second coverage row at 0%.
            vendas.Carteira(ana, outra);
            var aprovado = vendas.Pedir(ana, loja, (produto, 2, 10m));
            vendas.Pedir(bia, loja, (produto, 1, 5m));
            // Writes the status straight to the Pedido row, so the approved filters below have
            // exactly one order to find.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Pedido>().Find(aprovado.Id).IdTipoStatusPedido = (int)EnumTipoStatusPedido.Aprovado;
                contexto.SaveChanges();
            }
            // A goal of 40 in value and 4 in quantity, set for ana, the product and the current
            // month. The daily row below reports it as Meta and MetaQuantidade.
            Cadastro.Salvar(new WellaNix.Metas.MetaMatinal { IdUsuario = ana.Id, IdProduto = produto.Id, Valor = 40, Valorcx = 4, Mes = hoje.Month, Ano = hoje.Year });
            var diasMes = DateTime.DaysInMonth(hoje.Year, hoje.Month);
            var servico = Web.Servico;

            var dia = Assert.Single(Web.Dados(servico.SelectAcompanhamentoDiarioPedido(vendas.E, ana.Id, null, null, null, null, hoje, hoje, EnumTipoStatusPedido.Aprovado)));
            // Real 20 is 2 × 10 and RealQuantidade is 2, set against the 40 / 4 goal. One day is
            // worked, and DiasMes is the length of the current month.
            Assert.Equal(new object[] { ana.Id, 20m, 2, 40m, 4, 1, diasMes }, new object[] { dia.IdVendedor, dia.Real, dia.RealQuantidade, dia.Meta, dia.MetaQuantidade, dia.DiasTrabalhados, dia.DiasMes });
            var mes = Assert.Single(Web.Dados(servico.SelectAcompanhamentoDiarioPedidoAcumulado(vendas.E, ana.Id, null, null, null, null, hoje, hoje)));
            // For the month-to-date call, DiasTrabalhados is expected to equal today's day of the
            // month, not the single day of sales.
            Assert.Equal(new object[] { 20m, hoje.Day }, new object[] { mes.Real, mes.DiasTrabalhados });
            var grafico = Assert.Single(Web.Dados(servico.SelectAcompanhamentoDiarioPedidoGrafico(vendas.E, ana.Id, null, null, null, new[] { ana.Id }, hoje, hoje)));
            // With one sale of 20 today, the total and the mean are both 20. Tendencia is that
            // mean projected over the month, e.g. 20 × 30 = 600 in a 30-day month.
            Assert.Equal(new object[] { hoje.Day, 20m, 20m, 20m * diasMes }, new object[] { grafico.Dia, grafico.Total, grafico.Media, grafico.Tendencia });

            // Rows are sorted by client id so that the index checks below are stable, with loja
            // created before outra.
            var cobertura = Web.Dados(servico.SelectCoberturaDashboard(vendas.E, ana.Id, null, new[] { v.Filial.Id }, null, new[] { ana.Id }, hoje, hoje)).OrderBy(c => c.IdCliente).ToList();
            Assert.Equal(new[] { loja.Id, outra.Id }, cobertura.Select(c => c.IdCliente));
            // Loja was planned once and bought from once, so its coverage is 100%. Outra has
            // neither, so its coverage is 0%.
            Assert.Equal(new object[] { 1m, 1m, 100m, 0m }, new object[] { cobertura[0].Planejado, cobertura[0].Positivacao, cobertura[0].Cobertura, cobertura[1].Cobertura });
            // The sales report is expected to list bia's order under Realizado even though ana's
            // id is the one passed, while ana's approved order drops out.
            var item = Assert.Single(Web.Linhas(servico.SelectRelatorioVendas(vendas.E, ana.Id, null, null, null, null, hoje, hoje, EnumTipoStatusPedido.Realizado)));
            Assert.Equal(new object[] { bia.Nome, loja.Nome, 5m }, new[] { item["Vendedor"], item["Cliente"], item["Total"] });
        }
    }
}
