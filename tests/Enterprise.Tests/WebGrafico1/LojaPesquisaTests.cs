/*
 * Seeds a promoter who visits two stores on the same day, answering price, space, promotion and
 * ideal point-of-sale forms with chosen values. Correct flags are set straight in the database. It
 * then reads the store survey indicators through Grafico.Canal() and checks each against numbers
 * traced from those answers. The first visit's answers are the "good" ones throughout, so most
 * indicators come out at one of two, or 50.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The store survey indicators of ServiceWebGrafico over SOAP, on two store visits: price within
    /// range and product presence per product for a form, correct answers per space for a question
    /// and for the promotion forms, and the ideal point-of-sale forms' correct share.
    /// </summary>
    [Collection("Servidor")]
    public class LojaPesquisaTests
    {
        /// <summary>
        /// The constructor only receives the shared "Servidor" collection fixture and stores
        /// nothing.
        /// </summary>
        public LojaPesquisaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void PrecoPresencaEspacoPromocaoEPdvIdealDasVisitas()
        {
            var v = new Visitas();
            var promotor = v.Usuario(EnumTipoCargo.Promotor);
            var loja1 = v.Cliente();
            var loja2 = v.Cliente();
            var hoje = Grafico.Hoje;
            // The hour offsets keep both visits on the same day, so the single-day period of today
            // covers them.
            var visita1 = v.Visitar(promotor, loja1, hoje.AddHours(9), 20);
            var visita2 = v.Visitar(promotor, loja2, hoje.AddHours(10), 20);
            var produto = v.Produto();
            // Every item uses the range 5 to 10, so a price of 8 is within range and 12 is above
            // it. The mean (8 + 12) / 2 gives the "10.00" asserted.
            void Item(AvaliacaoClienteQuestionario r, decimal preco, bool presente) => Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = r.Id, IdUsuario = promotor.Id, IdProduto = produto.Id, ValorMinimo = 5, ValorMaximo = 10, ValorItem = preco, ProdutoPresente = presente });
            var precoVenda = v.Questionario(EnumTipoFormulario.PrecoVenda);
            Item(v.Responder(visita1, precoVenda), 8, true);
            Item(v.Responder(visita2, precoVenda), 12, false);
            // Opens its own SydeRo.Context, loads the answer by id, sets Correta and saves. An
            // answer never passed here is counted as not correct by the assertions below.
            void Marcar(AvaliacaoClienteQuestionario r, bool correta) { using (var c = new SydeRo.Context()) { c.Set<AvaliacaoClienteQuestionario>().Find(r.Id).Correta = correta; c.SaveChanges(); } }
            var espaco = v.Questionario(EnumTipoFormulario.PesquisaUnificada);
            Marcar(v.Responder(visita1, espaco), true);
            v.Responder(visita2, espaco);
            var promocao = v.Questionario(EnumTipoFormulario.AcaoPromo);
            Marcar(v.Responder(visita1, promocao), true);
            Marcar(v.Responder(visita2, promocao), true);
            var ideal = v.Questionario(EnumTipoFormulario.PDVIdeal);
            Marcar(v.Responder(visita1, ideal), true);
            v.Responder(visita2, ideal);
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            // Within range 1, above 1 and below 0 gives 1 of 2 items within range. That shows up
            // both as the row's Aderencia of 50 and as the totals "1/2" and 50.
            var preco = canal.SelectPrecoProdutoLoja(e, precoVenda.IdFormulario, null, null, null, hoje, hoje);
            Assert.True(preco.Sucesso, preco.Mensagem);
            var linha = preco.Data.PrecoProdutoLoja.Single();
            Assert.Equal(new object[] { produto.Nome, "10.00", 1, 1, 0, 50m }, new object[] { linha.Produto, linha.MediaPreco, linha.OK, linha.Acima, linha.Abaixo, linha.Aderencia });
            Assert.Equal(new object[] { "1/2", 50m }, new object[] { preco.Data.Total, preco.Data.Aderencia });

            // The first item is present and the second is not. Across both stores this yields one
            // "Presente", one "Falta", 2 items in total, 1 missing and 50 adherence.
            var presenca = canal.SelectPresencaProdutoLoja(e, precoVenda.IdFormulario, null, new[] { loja1.Id, loja2.Id }, null, hoje, hoje);
            Assert.True(presenca.Sucesso, presenca.Mensagem);
            Assert.Equal(new[] { produto.Nome }, presenca.Data.PresencaProdutoLoja.categories);
            Assert.Equal(new[] { "Presente=1", "Falta=1" }, presenca.Data.PresencaProdutoLoja.series.Select(s => s.name + "=" + s.data.Single()));
            Assert.Equal(new object[] { 2, 1, 50m }, new object[] { presenca.Data.Total, presenca.Data.Faltas, presenca.Data.Aderencia });

            var espacos = canal.SelectEspacoLoja(e, espaco.Id, null, null, null, hoje, hoje);
            Assert.True(espacos.Sucesso, espacos.Mensagem);
            // One correct space answer of two gives 50, formatted "50.00%", paired with 0 points
            // and "text-danger". All promotions correct, below, give 100, 1 point and
            // "text-success" instead.
            Assert.Equal(new object[] { 1, 50m, 50.00m + "%", "0", "text-danger" }, new object[] { espacos.Data.Total, espacos.Data.Aderencia, espacos.Data.AderenciaPontos, espacos.Data.Pontos, espacos.Data.CorAderencia });
            Assert.All(espacos.Data.EspacoProdutoLoja, x => Assert.Equal(espaco.Nome, x.Espaco));

            var promo = canal.SelectPromocaoLoja(e, null, null, new[] { promotor.Id }, hoje, hoje);
            Assert.True(promo.Sucesso, promo.Mensagem);
            Assert.Equal(new object[] { 2, 100m, "1", "text-success" }, new object[] { promo.Data.Total, promo.Data.Aderencia, promo.Data.Pontos, promo.Data.CorAderencia });
            // An id list holding only 0 matches nothing, so the promotion total drops to 0.
            Assert.Equal(0, canal.SelectPromocaoLoja(e, null, new[] { 0 }, null, hoje, hoje).Data.Total);

            // Only the first visit's ideal point-of-sale answer is correct. This gives one
            // category whose "PDV Ideal" value is 50.
            var pdv = canal.SelectGraficoPDVIdealMPDV(e, promotor.Id, null, new[] { v.Filial.Id }, null, null, null, null, null, hoje, hoje);
            Assert.True(pdv.Sucesso, pdv.Mensagem);
            Assert.Equal(new[] { 50m }, Grafico.Serie(pdv.Data, "PDV Ideal"));
            Assert.Single(pdv.Data.categories);
        }
    }
}
