/*
 * The constructor gives each test two stores, one visit to each an hour apart, two brands and one
 * product of each brand. The tests then answer a survey form per visit through Itens and read each
 * chart from a new SOAP channel. Valores turns a column chart into a map from category to value
 * for one named series, so the checks can look values up by store, brand, product or category
 * name. The expected numbers are small averages, sums and ratios of the values fed in.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Produtos;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The survey charts of ServiceWebGrafico over SOAP, on two visits to two stores (the first of a
    /// rede's bandeira): average and mode prices, physical stock and rupture per filial, canal,
    /// brand, store, product and category, and the shelf share of own and competitors' products.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisaTests
    {
        readonly Campo c = new Campo();
        readonly Cliente loja1, loja2;
        readonly AvaliacaoCliente visita1, visita2;
        readonly Marca m1, m2;
        readonly Produto p1, p2;
        readonly System.DateTime hoje = Grafico.Hoje;

        public PesquisaTests(ServidorFixture servidor)
        {
            // Only loja1 takes the rede's bandeira, and that is what the rede filters below narrow
            // to.
            loja1 = c.V.Cliente(c.Bandeira);
            loja2 = c.V.Cliente();
            visita1 = c.Visitar(loja1, hoje.AddHours(9));
            visita2 = c.Visitar(loja2, hoje.AddHours(10));
            m1 = c.V.Marca();
            m2 = c.V.Marca();
            p1 = c.V.Produto(m1);
            p2 = c.V.Produto(m2);
        }

        void Itens(EnumTipoFormulario tipo, params (AvaliacaoCliente visita, Produto produto, decimal valor)[] itens)
        {
            // Grouping by visit gives one form answer per visit, with all of that visit's items
            // under it.
            foreach (var grupo in itens.GroupBy(i => i.visita))
            {
                var resposta = c.Responder(grupo.Key, tipo);
                foreach (var i in grupo)
                    c.Item(resposta, new AvaliacaoClienteQuestionarioItem { IdProduto = i.produto.Id, ValorItem = i.valor, EstoqueFisico = i.valor, ProdutoPresente = i.valor > 0 });
            }
        }

        static System.Collections.Generic.Dictionary<string, decimal> Valores(QualeMex.Graficos.RetornoGraficoColunaDTO grafico, string serie)
        {
            return Grafico.PorCategoria(grafico.categories, Grafico.Serie(grafico, serie));
        }

        [Fact]
        public void PrecoMedioEModaPorFilialCanalMarcaLojaEProduto()
        {
            // Prices fed in: at loja1, p1 10 and p2 20; at loja2, p1 10 and 16, and p2 30.
            Itens(EnumTipoFormulario.PrecoVenda, (visita1, p1, 10), (visita1, p2, 20), (visita2, p1, 10), (visita2, p1, 16), (visita2, p2, 30));
            var canal = Grafico.Canal();
            var e = c.E;
            const string media = "Preço Médio";

            var filial = canal.SelectGraficoPrecoFilial(e, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(filial.Sucesso, filial.Mensagem);
            Assert.Equal(new[] { c.V.Filial.Nome }, filial.Data.categories);
            // All five prices average to 86 / 5 = 17.2 for the one filial; the rede filter keeps
            // loja1's 10 and 20, giving 15.
            Assert.Equal(new[] { 17.2m }, filial.Data.series.Single(s => s.name == media).data);
            Assert.Equal(new[] { 15m }, canal.SelectGraficoPrecoFilial(e, 0, null, null, null, null, new[] { c.Rede.Id }, null, null, hoje, hoje).Data.series.Single().data);
            var porCanal = canal.SelectGraficoPrecoCanal(e, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(porCanal.Sucesso, porCanal.Mensagem);
            Assert.Equal(17.2m, Valores(porCanal.Data, media)[c.Canal.Nome]);

            var marcas = canal.SelectGraficoPrecoCliente(e, 0, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(marcas.Sucesso, marcas.Mensagem);
            // SelectGraficoPrecoCliente groups by brand here: m1 averages 10, 10 and 16 to 12, and
            // m2 averages 20 and 30 to 25.
            Assert.Equal(new[] { 12m, 25m }, new[] { Valores(marcas.Data, media)[m1.Nome], Valores(marcas.Data, media)[m2.Nome] });
            var moda = Valores(canal.SelectGraficoPrecoModaMarca(e, 0, null, null, null, null, null, null, null, null, null, hoje, hoje).Data, "Preço Moda");
            // The mode of m1 is 10, its only repeated price; m2 has 20 and 30 once each, and 20 is
            // the value expected.
            Assert.Equal(new[] { 10m, 20m }, new[] { moda[m1.Nome], moda[m2.Nome] });
            var lojas = Valores(canal.SelectGraficoPrecoClienteMarca(e, 0, null, null, null, null, null, null, null, null, null, hoje, hoje).Data, media);
            // loja2 averages 10, 16 and 30 to 56 / 3, shown as 18.67.
            Assert.Equal(new[] { 15m, 18.67m }, new[] { lojas[loja1.Nome], lojas[loja2.Nome] });
            var produtos = Valores(canal.SelectGraficoPrecoClienteProduto(e, 0, null, null, null, null, null, null, null, null, new[] { loja1.Id }, hoje, hoje).Data, media);
            Assert.Equal(new[] { 10m, 20m }, new[] { produtos[p1.Nome], produtos[p2.Nome] });
            // An id 0 in the tenth argument matches no record, so the product chart comes back
            // with no categories.
            Assert.Empty(canal.SelectGraficoPrecoClienteProduto(e, 0, null, null, null, null, null, null, null, new[] { 0 }, null, hoje, hoje).Data.categories);
        }

        [Fact]
        public void EstoqueFisicoPorFilialCanalEProduto()
        {
            // Stock: 5 of p1 and 7 of p2 at loja1, and 3 of p1 at loja2, which makes 15 in all and
            // 8 for p1.
            Itens(EnumTipoFormulario.EstoqueFisico, (visita1, p1, 5), (visita1, p2, 7), (visita2, p1, 3));
            var canal = Grafico.Canal();

            var filial = canal.SelectGraficoEstoqueFilial(c.E, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(filial.Sucesso, filial.Mensagem);
            Assert.Equal(new[] { 15m }, filial.Data.series.Single(s => s.name == "Estoque").data);
            Assert.Equal(15m, Valores(canal.SelectGraficoEstoqueCanal(c.E, 0, null, null, null, null, null, null, null, hoje, hoje).Data, "Estoque")[c.Canal.Nome]);
            var produtos = Valores(canal.SelectGraficoEstoqueProduto(c.E, 0, null, null, null, null, null, null, null, hoje, hoje).Data, "Estoque");
            Assert.Equal(new[] { 8m, 7m }, new[] { produtos[p1.Nome], produtos[p2.Nome] });
            Assert.Equal(new[] { p2.Nome }, canal.SelectGraficoEstoqueProduto(c.E, 0, null, null, null, null, null, new[] { m2.Id }, null, hoje, hoje).Data.categories);
        }

        [Fact]
        public void RupturaPorFilialCanalProdutoCategoriaELoja()
        {
            // Three of the four items have value 0, so they are the ruptures: 75% overall, 1 of 2
            // (50%) for p2, and 2 of 2 (100%) for p1.
            Itens(EnumTipoFormulario.Ruptura, (visita1, p1, 0), (visita1, p2, 1), (visita2, p1, 0), (visita2, p2, 0));
            var canal = Grafico.Canal();

            var filial = canal.SelectGraficoRupturaFilial(c.E, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(filial.Sucesso, filial.Mensagem);
            Assert.Equal(new[] { 75m }, filial.Data.series.Single(s => s.name == "Ruptura").data);
            Assert.Equal(new[] { 50m }, canal.SelectGraficoRupturaFilial(c.E, 0, null, null, null, null, null, null, new[] { p2.Id }, hoje, hoje).Data.series.Single().data);
            var pizza = canal.SelectGraficoRupturaCanal(c.E, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(pizza.Sucesso, pizza.Mensagem);
            // The pie counts ruptures rather than a percentage: 3 for the only canal.
            Assert.Equal(new[] { c.Canal.Nome + "=3" }, Grafico.Fatias(pizza.Data));
            var produtos = Valores(canal.SelectGraficoRupturaProduto(c.E, 0, null, null, null, null, null, null, null, hoje, hoje).Data, "Ruptura");
            Assert.Equal(new[] { 100m, 50m }, new[] { produtos[p1.Nome], produtos[p2.Nome] });
            var categorias = Valores(canal.SelectGraficoRupturaCategoria(c.E, 0, null, null, null, null, null, null, null, hoje, hoje).Data, "Ruptura");
            // Each product's category is looked up through its subcategory, and the values match
            // the per-product ones, 100 and 50.
            Assert.Equal(new[] { 100m, 50m }, new[] { p1, p2 }.Select(p => categorias[Campo.Nome<Categoria>(Campo.Buscar<SubCategoria>(p.IdSubCategoria).IdCategoria)]));
            var lojas = Valores(canal.SelectGraficoRupturaCliente(c.E, 0, null, null, null, null, null, null, null, hoje, hoje).Data, "Ruptura");
            Assert.Equal(new[] { 50m, 100m }, new[] { lojas[loja1.Nome], lojas[loja2.Nome] });
        }

        [Fact]
        public void ShareDeGondolaProprioContraConcorrente()
        {
            // Both subcategories hang under the same category, so the rows below differ only by
            // subcategory.
            var s1 = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = c.V.Categoria().Id });
            var s2 = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = s1.IdCategoria });
            AvaliacaoClienteQuestionarioItem Frente(SubCategoria sub, EnumTipoProduto tipo, int frente, int total) =>
                new AvaliacaoClienteQuestionarioItem { IdSubCategoria = sub.Id, IdTipoProduto = (int)tipo, FrenteProduto = frente, TotalFrente = total };
            var r1 = c.Responder(visita1, EnumTipoFormulario.SharedeGondola);
            c.Item(r1, Frente(s1, EnumTipoProduto.Proprio, 3, 10));
            c.Item(r1, Frente(s1, EnumTipoProduto.Concorrente, 5, 10));
            // Own fronts are 3 of 10 in s1 at loja1 and 4 of 8 in s2 at loja2; the competitor has
            // 5 of 10, in s1 only.
            c.Item(c.Responder(visita2, EnumTipoFormulario.SharedeGondola), Frente(s2, EnumTipoProduto.Proprio, 4, 8));
            var canal = Grafico.Canal();
            string[] Linhas(QualeMex.Graficos.RetornoGraficoColunaDTO g) =>
                g.categories.Select((cat, i) => cat + " " + Grafico.Serie(g, "Próprio")[i] + " " + Grafico.Serie(g, "Concorrente")[i]).ToArray();

            var mes = canal.SelectGraficoShareSelsaraConcorrente(c.E, 0, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(mes.Sucesso, mes.Mensagem);
            // Per month, the own share sums fronts over totals, (3 + 4) / (10 + 8) = 38,89, and is
            // not the mean of 30 and 50; the competitor share is 5 / 10 = 50.
            Assert.Equal(new[] { hoje.ToString("MM/yyyy") + " 38,89 50,00" }, Linhas(mes.Data));
            var sub = canal.SelectGraficoShareSelsaraConcorrenteSubcategoria(c.E, 0, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.Equal(new[] { s1.Nome + " 30,00 50,00", s2.Nome + " 50,00 0,00" }.OrderBy(n => n), Linhas(sub.Data));
            var porCanal = canal.SelectGraficoShareSelsaraConcorrenteCanal(c.E, 0, null, null, null, null, null, new[] { s2.Id }, hoje, hoje);
            Assert.True(porCanal.Sucesso, porCanal.Mensagem);
            // The s2 filter leaves loja2's own 4 of 8 (50) and no competitor fronts (0).
            Assert.Equal(new[] { c.Canal.Nome + " 50,00 0,00" }, Linhas(porCanal.Data));
            var lojas = canal.SelectGraficoShareSelsaraConcorrenteCliente(c.E, 0, null, null, null, null, new[] { c.Rede.Id }, null, null, null, hoje, hoje);
            // The rede filter keeps loja1, whose s1 shares are 30 own and 50 competitor.
            Assert.Equal(new[] { loja1.Nome + " 30,00 50,00" }, Linhas(lojas.Data));
        }
    }
}
