/*
 * Each test sets up visits in the instance's Campo, answers PDV Ideal forms as right or wrong, and
 * compares the chart rows from a new SOAP channel with expected strings. Linhas and Grade assert
 * that the call succeeded and then turn each reply into one line per row, so a failing call
 * reports its Mensagem instead of failing on a null Data. Every percentage is right answers over
 * answers for some grouping, and it can be traced by hand from a handful of answers.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Avaliacoes;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The ideal point-of-sale dashboard of ServiceWebGrafico over SOAP, on two visits in two
    /// regionals: the share of right answers to the PDV Ideal forms per regional, filial, rede, store
    /// and overall, the grids per rede, gerente de filial and a coordinator's team, the PDV Ideal
    /// goals against the evaluations done, and the mix, extra points, shelf share and execution
    /// index found in its answers.
    /// </summary>
    [Collection("Servidor")]
    public class PDVIdealTests
    {
        readonly Campo c = new Campo();
        readonly System.DateTime hoje = Grafico.Hoje;

        public PDVIdealTests(ServidorFixture servidor)
        {
        }

        static string[] Linhas(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GraficosChatsJsDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            // Previsto and Realizado are added only when Previsto is set, so the meta charts end
            // with a goal/done pair and the other charts do not.
            return r.Data.Select(g => g.Labels + " " + g.Porcentagem + " " + g.Datas + (g.Previsto == null ? "" : " " + g.Previsto + "/" + g.Realizado)).ToArray();
        }

        static string[] Grade(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<JustificativaDashDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            // Fields are joined in a fixed order, so the expected grid strings read id, name,
            // Qtde, Previsto, Realizado and the whole-number percentage.
            return r.Data.Select(j => j.IdUsuario + " " + j.Nome + " " + j.Qtde + " " + j.Previsto + " " + j.Realizado + " " + j.Porcentagem).ToArray();
        }

        [Fact]
        public void AcertosDoPdvIdealPorRegionalFilialRedeLojaEGrades()
        {
            var regional2 = c.NovaRegional();
            var loja1 = c.V.Cliente(c.Bandeira);
            var loja2 = c.V.Cliente();
            var visita1 = c.Visitar(loja1, hoje);
            var visita2 = c.Visitar(loja2, hoje, regional2);
            // visita1 gets one right and one wrong PDV Ideal answer and visita2 gets one right
            // answer: three answers, two right, which is where 66,67 comes from.
            c.Responder(visita1, EnumTipoFormulario.PDVIdeal, true);
            c.Responder(visita1, EnumTipoFormulario.PDVIdeal);
            c.Responder(visita2, EnumTipoFormulario.PDVIdeal, true);
            var gerente = c.V.Usuario(EnumTipoCargo.GerenteFilial);
            // Only visita1 is tied to the gerente de filial, so his grid row holds one visit with
            // one of its two answers right.
            Campo.Alterar<Avaliacao>(visita1.IdAvaliacao, a => a.IdGerenteFilial = gerente.Id);
            var coordenador = c.V.Usuario(EnumTipoCargo.Supervisor);
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = c.Promotor.Id, IdSuperior = coordenador.Id });
            var canal = Grafico.Canal();
            var e = c.E;

            // Per regional: c.Regional has visita1 with 1 of 2 right (50,00 on 2,00 answers), and
            // regional2 has visita2 with 1 of 1 (100,00 on 1,00).
            Assert.Equal(new[] { c.Regional.Nome + " 50,00 2,00", regional2.Nome + " 100,00 1,00" }.OrderBy(n => n),
                Linhas(canal.SelectGraficoPDVIdealRegional(e, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { c.V.Filial.Nome + " 66,67 3,00" }, Linhas(canal.SelectGraficoPDVIdealFilial(e, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { c.V.Filial.Nome + " 100,00 1,00" }, Linhas(canal.SelectGraficoPDVIdealFilial(e, 0, null, new[] { regional2.Id }, null, null, null, hoje, hoje)));
            // Only loja1 carries the rede's bandeira, so the rede row counts visita1 alone: 1 of
            // 2, 50,00.
            Assert.Equal(new[] { c.Rede.Nome + " 50,00 2,00" }, Linhas(canal.SelectGraficoPDVIdealRede(e, 0, null, null, null, new[] { c.Promotor.Id }, null, hoje, hoje)));
            Assert.Equal(new[] { loja1.Nome + " 50,00 2,00", loja2.Nome + " 100,00 1,00" }.OrderBy(n => n),
                Linhas(canal.SelectGraficoPDVIdealCliente(e, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { "PDV Ideal 66,67 3,00" }, Linhas(canal.SelectGraficoPDVIdealGeral(e, 0, null, null, null, null, null, hoje, hoje)));
            // An id 0 in the fifth argument matches nothing, yet the overall chart still returns
            // its single row, filled with zeros, instead of an empty list.
            Assert.Equal(new[] { "PDV Ideal 0,00 0,00" }, Linhas(canal.SelectGraficoPDVIdealGeral(e, 0, null, null, new[] { 0 }, null, null, hoje, hoje)));

            Assert.Equal(new[] { "0 " + c.Rede.Nome + " 1 2 1 50" }, Grade(canal.SelectPDVIdealRedeGrid(e, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { gerente.Id + " " + gerente.Nome + " 1 2 1 50" }, Grade(canal.SelectPDVIdealRedeGerenteFilial(e, 0, null, null, null, null, null, hoje, hoje)));
            // The coordinator's team row reads Qtde 2 (the visits), Previsto 3 (the answers),
            // Realizado 2 (the right ones) and 66, so 2 of 3 is cut to a whole number rather than
            // rounded up to 67.
            Assert.Equal(new[] { c.Promotor.Id + " " + c.Promotor.Nome + " 2 3 2 66" }, Grade(canal.SelectPDVIdealRedeCoordenador(e, 0, null, null, null, coordenador.Id, null, hoje, hoje)));
            // No UsuarioHierarquia row names the gerente as a superior, so asking for his team
            // gives an empty grid.
            Assert.Empty(Grade(canal.SelectPDVIdealRedeCoordenador(e, 0, null, null, null, gerente.Id, null, hoje, hoje)));
        }

        [Fact]
        public void MetasDePdvIdealContraAsAvaliacoesFeitas()
        {
            var visita = c.Visitar(c.V.Cliente(), hoje);
            c.Responder(visita, EnumTipoFormulario.PDVIdeal, true);
            // There are three visits: one right PDV Ideal answer, one wrong one, and a Ruptura
            // answer that the PDV Ideal meta charts leave out.
            c.Responder(c.Visitar(c.V.Cliente(), hoje), EnumTipoFormulario.PDVIdeal);
            c.Responder(c.Visitar(c.V.Cliente(), hoje), EnumTipoFormulario.Ruptura);
            // A PDV Ideal goal of 4 for the promotor on today's date is the Previsto that the meta
            // charts set against the 2 PDV Ideal evaluations done.
            Cadastro.Salvar(new WellaNix.Global.Meta { IdUsuario = c.Promotor.Id, IdEmpresa = c.E, ValorMeta = 4, DataReferencia = hoje, IdTipoMeta = (int)EnumTipoMeta.MetaPDVIdeal });
            var canal = Grafico.Canal();

            Assert.Equal(new[] { c.Promotor.Nome + " 50,00 2,00 4/2" }, Linhas(canal.SelectMetaRealPdvIdeal(c.E, 0, null, null, null, null, null, hoje, hoje)));
            // Unlike the overall chart, the per-user meta chart returns no row at all when the id
            // 0 filter matches nothing.
            Assert.Empty(Linhas(canal.SelectMetaRealPdvIdeal(c.E, 0, null, null, new[] { 0 }, null, null, hoje, hoje)));
            Assert.Equal(new[] { "PDV Ideal 50,00 2,00 4/2" }, Linhas(canal.SelectMetaRealPdvIdealGauge(c.E, 0, null, null, null, null, null, hoje, hoje)));
        }

        [Fact]
        public void MixPontoExtraShareEIndiceDeExecucaoDoPdvIdeal()
        {
            var loja1 = c.V.Cliente(c.Bandeira);
            var loja2 = c.V.Cliente();
            var pdv = c.V.Questionario(EnumTipoFormulario.PDVIdeal);
            // Both visits answer the same PDV Ideal form; r1 is then marked correct and r2 is left
            // as it is, which gives the 50/50 execution index below.
            var r1 = c.V.Responder(c.Visitar(loja1, hoje), pdv);
            var r2 = c.V.Responder(c.Visitar(loja2, hoje, c.NovaRegional()), pdv);
            Campo.Alterar<AvaliacaoClienteQuestionario>(r1.Id, r => r.Correta = true);
            var p1 = c.V.Produto();
            var p2 = c.V.Produto();
            var ilha = Cadastro.Salvar(new WellaNix.Produtos.DivulgacaoProduto { Nome = Cadastro.Unico("Ilha "), IdEmpresa = c.E });
            c.Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, ProdutoPresente = true });
            c.Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id });
            // Items with IdDivulgacaoProduto are the extra points, one per answer here, and only
            // this one has fronts: 2 of 8 is the 25 of the share chart.
            c.Item(r1, new AvaliacaoClienteQuestionarioItem { IdDivulgacaoProduto = ilha.Id, FrenteProduto = 2, TotalFrente = 8 });
            c.Item(r2, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id, ProdutoPresente = true });
            c.Item(r2, new AvaliacaoClienteQuestionarioItem { IdDivulgacaoProduto = ilha.Id });
            var formulario = Campo.Nome<WellaNix.Formularios.Formulario>(pdv.IdFormulario);
            var canal = Grafico.Canal();
            var e = c.E;
            // Serie pairs each category with the value at the same index of the only series;
            // Single makes it throw if a chart returns more than one series.
            string[] Serie(string[] categorias, System.Collections.Generic.List<SeriesGraficoColuna> series) => categorias.Select((cat, i) => cat + "=" + series.Single().data[i].ToString("0.##")).ToArray();

            var mix = canal.SelectGraficoPDVIdealMix(e, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(mix.Sucesso, mix.Mensagem);
            Assert.Equal(new[] { p1.Nome + "=100", p2.Nome + "=0" }.OrderBy(n => n), Serie(mix.Data.categories, mix.Data.series));
            Assert.Equal(new[] { "Mix" }, mix.Data.series.Select(s => s.name));
            var mixLoja2 = canal.SelectGraficoPDVIdealMix(e, 0, null, null, null, null, new[] { loja2.Id }, null, null, hoje, hoje).Data;
            Assert.Equal(new[] { p1.Nome + "=100" }, Serie(mixLoja2.categories, mixLoja2.series));
            var extra = canal.SelectGraficoPDVIdealPontoExtra(e, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(extra.Sucesso, extra.Mensagem);
            Assert.Equal(new[] { formulario + "=2" }, Serie(extra.Data.categories, extra.Data.series));
            var share = canal.SelectGraficoPDVIdealShare(e, 0, null, null, null, null, null, new[] { c.Canal.Id }, null, hoje, hoje).Data;
            Assert.Equal(new[] { formulario + "=25" }, Serie(share.categories, share.series));

            var ipe = canal.SelectGraficoPDVIdealIPE(e, 0, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(ipe.Sucesso, ipe.Mensagem);
            Assert.Equal(new[] { "Conforme=50", "Não Conforme=50" }, ipe.Data.Select(f => f.name + "=" + f.y.ToString("0.##")));
            // Filtering by the rede keeps only loja1, whose answer r1 is the correct one, so the
            // index turns to 100 conforme.
            Assert.Equal(new[] { "Conforme=100", "Não Conforme=0" }, canal.SelectGraficoPDVIdealIPE(e, 0, null, null, null, null, null, null, new[] { c.Rede.Id }, hoje, hoje).Data.Select(f => f.name + "=" + f.y.ToString("0.##")));
        }
    }
}
