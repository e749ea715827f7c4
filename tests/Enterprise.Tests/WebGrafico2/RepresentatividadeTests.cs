/*
 * One supervisor leads ana and bia, while caio has no superior. Three orders then put 20 reais on
 * ana, 40 on bia and 40 on caio. The panel charts are read from a new SOAP channel, with either
 * the supervisor's id or a seller's id as the first argument. The eighth argument picks the
 * grouping from EnumTipoPainelVenda: by seller, store or product.
 */
using System.Linq;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The sales panel charts of ServiceWebGrafico over SOAP: the share of a supervisor's team
    /// (in reais and in items) per seller, store or product, the team's share of the company, the
    /// same for a seller's superior's team, and the coverage of the team's portfolios.
    /// </summary>
    [Collection("Servidor")]
    public class RepresentatividadeTests
    {
        public RepresentatividadeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void RepresentatividadeDaEquipeEDoSuperiorECoberturaDosVendedores()
        {
            var vendas = new Vendas();
            var v = vendas.V;
            var sup = v.Usuario(EnumTipoCargo.Supervisor);
            var ana = v.Usuario(EnumTipoCargo.Promotor, sup);
            var bia = v.Usuario(EnumTipoCargo.Promotor, sup);
            var caio = v.Usuario(EnumTipoCargo.Promotor);
            var loja1 = v.Cliente();
            var loja2 = v.Cliente();
            var p1 = v.Produto();
            var p2 = v.Produto();
            // Reais and items: ana 2 × 10 = 20 (2 items), bia 10 + 30 = 40 (4 items), caio 40 (1
            // item); the team has 60 of 100 reais and 6 of 7 items.
            vendas.Pedir(ana, loja1, (p1, 2, 10m));
            vendas.Pedir(bia, loja2, (p1, 1, 10m), (p2, 3, 10m));
            vendas.Pedir(caio, loja1, (p2, 1, 40m));
            // ana's portfolio adds a store with no order, so her coverage is 1 of 2.
            vendas.Carteira(ana, loja1, v.Cliente());
            vendas.Carteira(bia, loja2);
            var canal = Grafico.Canal();
            var e = vendas.E;
            var hoje = Grafico.Hoje;
            const int vendedor = (int)EnumTipoPainelVenda.HierarquiaVendedor, cliente = (int)EnumTipoPainelVenda.HierarquiaCliente, produto = (int)EnumTipoPainelVenda.HierarquiaProduto;
            string[] Ordem(params string[] linhas) => linhas.OrderBy(l => l).ToArray();

            Assert.Equal(Ordem(ana.Nome + "=20 33,33%", bia.Nome + "=40 66,67%"), Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisHierarquia(sup.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
            // Per product, only team orders count: p1 has 2 + 1 = 3 and p2 has 3, half each;
            // caio's p2 item is left out.
            Assert.Equal(Ordem(p1.Nome + "=3 50%", p2.Nome + "=3 50%"), Campo.Linhas(canal.SelectGraficoRepresentatividadeHierarquia(sup.Id, e, null, null, null, null, null, produto, hoje, hoje)));
            Assert.Equal(new[] { sup.Nome + "=60 60%" }, Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisGeral(sup.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
            // With the bia filter the company total narrows too, so her 40 is 100% rather than 40
            // of 100.
            Assert.Equal(new[] { sup.Nome + "=40 100%" }, Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisGeral(sup.Id, e, null, null, null, new[] { bia.Id }, null, vendedor, hoje, hoje)));
            // Items against the company: 6 of 7 is 85,71%.
            Assert.Equal(new[] { sup.Nome + "=6 85,71%" }, Campo.Linhas(canal.SelectGraficoRepresentatividadeGeral(sup.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));

            // The Superior variants take a seller's id and report on that seller's superior's
            // team, so ana's id gives the supervisor's rows.
            Assert.Equal(Ordem(ana.Nome + "=20 33,33%", bia.Nome + "=40 66,67%"), Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisHierarquiaSuperior(ana.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
            Assert.Equal(Ordem(loja1.Nome + "=2 33,33%", loja2.Nome + "=4 66,67%"), Campo.Linhas(canal.SelectGraficoRepresentatividadeHierarquiaSuperior(ana.Id, e, null, null, null, null, null, cliente, hoje, hoje)));
            Assert.Equal(new[] { sup.Nome + "=60 60%" }, Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisGeralSuperior(bia.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
            Assert.Equal(new[] { sup.Nome + "=6 85,71%" }, Campo.Linhas(canal.SelectGraficoRepresentatividadeGeralSuperior(ana.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
            // caio has no superior, so the superior's team chart is empty.
            Assert.Empty(Campo.Linhas(canal.SelectGraficoRepresentatividadeReaisHierarquiaSuperior(caio.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));

            Assert.Equal(Ordem(ana.Nome + "=2 2/1 50%", bia.Nome + "=1 1/1 100%"), Campo.Linhas(canal.SelectGraficoCoberturaVendedor(sup.Id, e, null, null, null, null, null, vendedor, hoje, hoje)));
        }
    }
}
