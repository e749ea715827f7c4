/*
 * Builds one field scene with Campo and checks the ZalraLor chart methods of the channel from
 * Grafico.Canal against it. Three visits to two stores, checklist answers with product quantities,
 * a shelf-share answer for one brand and two planned agenda days feed every assertion, so changing
 * any setup line moves several expected numbers. Every chart is asked for the single day
 * Grafico.Hoje, which is why the period charts carry one date label. Campo.Datasets flattens a
 * chart into label=value strings for the comparisons.
 */
using System.Linq;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The ZalraLor charts of ServiceWebGrafico over SOAP (one dataset per indicator over the
    /// period's labels): visits and stores, quantities per product, checklists per form, presences
    /// and absences on the agenda days, and the shelf exposure per brand.
    /// </summary>
    [Collection("Servidor")]
    public class ZalraLorTests
    {
        public ZalraLorTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void VisitasQuantidadesChecklistsAusenciasEExposicao()
        {
            var c = new Campo();
            var loja1 = c.V.Cliente();
            var loja2 = c.V.Cliente();
            var hoje = Grafico.Hoje;
            var visita1 = c.Visitar(loja1, hoje.AddHours(9));
            var visita2 = c.Visitar(loja2, hoje.AddHours(10));
            // The third visit goes back to loja1, so the productivity chart must count 3 visits
            // but only 2 distinct stores.
            c.Visitar(loja1, hoje.AddHours(11));
            var p1 = c.V.Produto();
            var p2 = c.V.Produto();
            var checklist = c.V.Questionario(EnumTipoFormulario.ExecucaoPadrao);
            var r1 = c.V.Responder(visita1, checklist);
            c.Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, Quantidade = 5 });
            c.Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id, Quantidade = 2 });
            c.Item(c.V.Responder(visita2, checklist), new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, Quantidade = 3 });
            var marca = c.V.Marca();
            c.Item(c.Responder(visita2, EnumTipoFormulario.SharedeGondola), new AvaliacaoClienteQuestionarioItem { IdMarca = marca.Id, FrenteProduto = 3, TotalFrente = 10 });
            var faltou = c.V.Usuario(EnumTipoCargo.Promotor);
            c.V.Planejar(c.Promotor, loja1, hoje);
            // faltou makes no visit, so the absence chart filtered to him expects no presence and
            // one absence.
            c.V.Planejar(faltou, loja2, hoje);
            var canal = Grafico.Canal();
            var e = c.E;
            var dia = new[] { hoje.ToString("dd/MM/yyyy") };

            var produtividade = canal.SelectGraficoProdutividadeZalraLor(1, e, 0, null, null, null, null, hoje, hoje);
            Assert.Equal(new[] { "Visitas=3", "Lojas=2" }, Campo.Datasets(produtividade));
            Assert.Equal(dia, produtividade.Data.labels);
            Assert.Equal(new[] { "bar", "line" }, produtividade.Data.data.Select(d => d.type));
            // An id filter of { 0 } is expected to match nothing, and the chart then returns no
            // datasets at all rather than zero-valued ones.
            Assert.Empty(Campo.Datasets(canal.SelectGraficoProdutividadeZalraLor(1, e, 0, null, new[] { 0 }, null, null, hoje, hoje)));
            // p1 sums 5 + 3 = 8 over the two checklist answers and p2 has 2; the expected pair is
            // sorted by name because the generated product names decide the order of the datasets.
            Assert.Equal(new[] { p1.Nome + "=8", p2.Nome + "=2" }.OrderBy(n => n), Campo.Datasets(canal.SelectGraficoQuantitativoBotijaoZalraLor(1, e, 0, null, null, null, null, hoje, hoje)));
            // Filtered to c.Promotor, two form datasets are expected, and the checklist form's one
            // counts its two answers, on visit1 and visit2.
            var checklists = Campo.Datasets(canal.SelectGraficoQuantitativoCaminhaoZalraLor(3, e, 0, null, null, null, new[] { c.Promotor.Id }, hoje, hoje));
            Assert.Equal(2, checklists.Length);
            Assert.Contains(Campo.Nome<Formulario>(checklist.IdFormulario) + "=2", checklists);
            Assert.Equal(new[] { "Presenças=1", "Ausências=1" }, Campo.Datasets(canal.SelectGraficoAbsenteismoZalraLor(2, e, 0, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { "Presenças=0", "Ausências=1" }, Campo.Datasets(canal.SelectGraficoAbsenteismoZalraLor(2, e, 0, null, null, null, new[] { faltou.Id }, hoje, hoje)));

            var exposicao = canal.SelectGraficoExposicaoZalraLor();
            Assert.True(exposicao.Sucesso, exposicao.Mensagem);
            // 3 fronts out of 10 total give the brand 30 in the Exposição series, found by the
            // brand's position among the labels.
            Assert.Equal(30m, exposicao.Data.data.Single(d => d.label == "Exposição").data[System.Array.IndexOf(exposicao.Data.labels, marca.Nome)]);
            var curva = canal.SelectGraficoCurvaExposicaoZalraLor(3, e, 0, null, null, null, null, hoje, hoje);
            Assert.Equal(new[] { marca.Nome + "=30" }, Campo.Datasets(curva));
            // The exposure curve groups by month, so its single label is today's MM/yyyy.
            Assert.Equal(new[] { hoje.ToString("MM/yyyy") }, curva.Data.labels);
        }
    }
}
