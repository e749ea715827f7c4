/*
 * Seeds one Campo with two stores, one visit to each, two products (only p1 in a family) and an
 * extra-point display. It then answers a rupture form, a shelf share form and a PDV action form on
 * each visit. Each chart from a new SOAP channel is compared with rows worked out from those few
 * items.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Avaliacoes;
using WellaNix.Produtos;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The trade marketing charts of ServiceWebGrafico over SOAP, per product and per store: the
    /// rupture, the shelf share and the extra points found in the surveys, narrowed by store,
    /// product family and user.
    /// </summary>
    [Collection("Servidor")]
    public class TradeTests
    {
        public TradeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void RupturaShareEPontoExtraPorProdutoELoja()
        {
            var c = new Campo();
            var loja1 = c.V.Cliente();
            var loja2 = c.V.Cliente();
            var hoje = Grafico.Hoje;
            var visita1 = c.Visitar(loja1, hoje);
            var visita2 = c.Visitar(loja2, hoje);
            var familia = Cadastro.Salvar(new Familia { Nome = Cadastro.Unico("Família "), IdEmpresa = c.E });
            var p1 = c.V.Produto();
            Campo.Alterar<Produto>(p1.Id, p => p.IdFamilia = familia.Id);
            var p2 = c.V.Produto();
            var ilha = Cadastro.Salvar(new DivulgacaoProduto { Nome = Cadastro.Unico("Ilha "), IdEmpresa = c.E });
            // Itens answers the form once on the visit and adds every given item under that one
            // answer.
            void Itens(EnumTipoFormulario tipo, AvaliacaoCliente visita, params AvaliacaoClienteQuestionarioItem[] itens)
            {
                var resposta = c.Responder(visita, tipo);
                foreach (var item in itens)
                    c.Item(resposta, item);
            }
            // Items without ProdutoPresente count as ruptures: p1 is absent at both stores (100)
            // and p2 is present at loja1 (0), so loja1 has 1 rupture in 2 and loja2 1 in 1.
            Itens(EnumTipoFormulario.Ruptura, visita1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id }, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id, ProdutoPresente = true });
            Itens(EnumTipoFormulario.Ruptura, visita2, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id });
            // Share per product is fronts over total: p1 3 of 10 (30) at loja1, and p2 5 of 10
            // (50) at loja2.
            Itens(EnumTipoFormulario.SharedeGondola, visita1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, FrenteProduto = 3, TotalFrente = 10 });
            Itens(EnumTipoFormulario.SharedeGondola, visita2, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id, FrenteProduto = 5, TotalFrente = 10 });
            // Only items with a display count as extra points: two for p1 at loja1, and one of the
            // two p2 items at loja2.
            Itens(EnumTipoFormulario.AcaoPDV, visita1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, IdDivulgacaoProduto = ilha.Id }, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, IdDivulgacaoProduto = ilha.Id });
            Itens(EnumTipoFormulario.AcaoPDV, visita2, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id, IdDivulgacaoProduto = ilha.Id }, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id });
            var canal = Grafico.Canal();
            var e = c.E;
            string[] Ordem(params string[] linhas) => linhas.OrderBy(l => l).ToArray();

            Assert.Equal(Ordem(p1.Nome + "=100", p2.Nome + "=0"), Campo.Linhas(canal.SelectGraficoTradeRuptura(e, 0, hoje, hoje, null, null, null, null)));
            // The family filter keeps only p1.
            Assert.Equal(new[] { p1.Nome + "=100" }, Campo.Linhas(canal.SelectGraficoTradeRuptura(e, 0, hoje, hoje, null, new[] { familia.Id }, null, null)));
            Assert.Equal(Ordem(loja1.Nome + "=50", loja2.Nome + "=100"), Campo.Linhas(canal.SelectGraficoTradeRupturaCliente(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(Ordem(p1.Nome + "=30", p2.Nome + "=50"), Campo.Linhas(canal.SelectGraficoTradeShare(e, 0, hoje, hoje, null, null, null, null)));
            // The product filter in the seventh argument leaves loja2, where p2 has its 50 share.
            Assert.Equal(new[] { loja2.Nome + "=50" }, Campo.Linhas(canal.SelectGraficoTradeShareCliente(e, 0, hoje, hoje, null, null, new[] { p2.Id }, null)));
            Assert.Equal(Ordem(p1.Nome + "=2", p2.Nome + "=1"), Campo.Linhas(canal.SelectGraficoTradePontoExtra(e, 0, hoje, hoje, null, null, null, new[] { c.Promotor.Id })));
            Assert.Equal(new[] { loja2.Nome + "=1" }, Campo.Linhas(canal.SelectGraficoTradePontoExtraCliente(e, 0, hoje, hoje, new[] { loja2.Id }, null, null, null)));
            // An id 0 in the last argument, the user filter, matches nothing and gives no rows.
            Assert.Empty(Campo.Linhas(canal.SelectGraficoTradePontoExtraCliente(e, 0, hoje, hoje, null, null, null, new[] { 0 })));
        }
    }
}
