/*
 * Seeds a sales company with one supervisor over two sellers, three stores and two products, only
 * one of which belongs to a family. It places three orders, gives each seller a portfolio and the
 * first seller a goal. Each order chart is then read for today from a new SOAP channel, once in
 * total and once with a store, family, product or seller filter.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The order charts of ServiceWebGrafico over SOAP: orders and their value in reais per seller
    /// and per supervisor, the sales goal against the value sold, the portfolio's stores with orders,
    /// and the stores that bought each product, narrowed by store and product family.
    /// </summary>
    [Collection("Servidor")]
    public class PedidoTests
    {
        public PedidoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void PedidosPorVendedorSupervisorMetaCoberturaEPositivacao()
        {
            var vendas = new Vendas();
            var v = vendas.V;
            var e = vendas.E;
            var sup = v.Usuario(EnumTipoCargo.Supervisor);
            var ana = v.Usuario(EnumTipoCargo.Promotor, sup);
            var bia = v.Usuario(EnumTipoCargo.Promotor, sup);
            Cliente loja1 = v.Cliente(), loja2 = v.Cliente(), loja3 = v.Cliente();
            var familia = Cadastro.Salvar(new Familia { Nome = Cadastro.Unico("Família "), IdEmpresa = e });
            var p1 = v.Produto();
            Campo.Alterar<Produto>(p1.Id, p => p.IdFamilia = familia.Id);
            var p2 = v.Produto();
            // Order values are quantity times price: for ana, 2×10 + 1×7 = 27 at loja1 and 5×10 =
            // 50 at loja2, 77 in all; for bia, 3×5 = 15.
            vendas.Pedir(ana, loja1, (p1, 2, 10m), (p2, 1, 7m));
            vendas.Pedir(ana, loja2, (p1, 5, 10m));
            vendas.Pedir(bia, loja1, (p2, 3, 5m));
            // ana's portfolio holds three stores, and she ordered at two of them; bia's holds only
            // loja1, where she ordered.
            vendas.Carteira(ana, loja1, loja2, loja3);
            vendas.Carteira(bia, loja1);
            Cadastro.Salvar(new Meta { IdUsuario = ana.Id, IdEmpresa = e, ValorMetaDecimal = 100m, DataReferencia = Grafico.Hoje });
            var canal = Grafico.Canal();
            var hoje = Grafico.Hoje;
            string[] Ordem(params string[] linhas) => linhas.OrderBy(l => l).ToArray();

            Assert.Equal(Ordem(ana.Nome + "=2", bia.Nome + "=1"), Campo.Linhas(canal.SelectGraficoPedidoVendedor(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(new[] { ana.Nome + "=1" }, Campo.Linhas(canal.SelectGraficoPedidoVendedor(e, 0, hoje, hoje, new[] { loja2.Id }, null, null, null)));
            Assert.Equal(Ordem(ana.Nome + "=77", bia.Nome + "=15"), Campo.Linhas(canal.SelectGraficoPedidoRealVendedor(e, 0, hoje, hoje, null, null, null, null)));
            // The family filter keeps p1 only: ana's 20 + 50 = 70, while bia, who ordered only p2,
            // drops out.
            Assert.Equal(new[] { ana.Nome + "=70" }, Campo.Linhas(canal.SelectGraficoPedidoRealVendedor(e, 0, hoje, hoje, null, new[] { familia.Id }, null, null)));
            Assert.Equal(new[] { sup.Nome + "=3" }, Campo.Linhas(canal.SelectGraficoPedidoSupervisor(e, 0, hoje, hoje, null, null, null, null)));
            // The seller filter in the last argument leaves only bia's 15 under the supervisor,
            // against 3 orders for the whole team in the call above.
            Assert.Equal(new[] { sup.Nome + "=15" }, Campo.Linhas(canal.SelectGraficoPedidoRealSupervisor(e, 0, hoje, hoje, null, null, null, new[] { bia.Id })));

            // A goal of 100 against 77 sold reads 77%; bia has no Meta row and gets no line.
            Assert.Equal(new[] { ana.Nome + "=100 100.00/77.00 77%" }, Campo.Linhas(canal.SelectGraficoMetaRealizadoPedido(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(Ordem(ana.Nome + "=3 3/2 66,67%", bia.Nome + "=1 1/1 100%"), Campo.Linhas(canal.SelectGraficoCoberturaPedido(e, 0, hoje, hoje, null, null, null, null)));
            // With p2 and ana selected, only loja1 counts as covered: 1 of her 3 stores, 33,33%.
            Assert.Equal(new[] { ana.Nome + "=3 3/1 33,33%" }, Campo.Linhas(canal.SelectGraficoCoberturaPedido(e, 0, hoje, hoje, null, null, new[] { p2.Id }, new[] { ana.Id })));
            // Positivação counts stores, not orders: p1 was bought at loja1 and loja2, and p2 at
            // loja1 by both sellers, which still counts once.
            Assert.Equal(Ordem(p1.Nome + "=2", p2.Nome + "=1"), Campo.Linhas(canal.SelectGraficoPositivacaoPedido(e, 0, hoje, hoje, null, null, null, null)));
        }
    }
}
