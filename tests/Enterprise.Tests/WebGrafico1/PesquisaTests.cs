/*
 * Each test starts from one promoter who visits two stores today and evaluates himself on both
 * visits. The tests add survey answers and items on top of that. One test checks the rupture and
 * point-of-sale rankings and the shelf share charts. The other checks answered forms, the survey
 * goal and the per-indicator charts. All of them are read through Grafico.Canal(), and every
 * expected value is traced from the items each test saves.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using WellaNix.Produtos;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The survey charts of ServiceWebGrafico over SOAP, on two surveys in two stores: rankings of
    /// rupture and point-of-sale actions, shelf share per brand, category and month, the forms
    /// answered, the goal against the surveys done, and the answers of one indicator type.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisaTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each Fact gets its own Visitas, promoter,
        /// stores and visits and shares no rows with the other Fact.
        /// </summary>
        readonly Visitas v = new Visitas();
        readonly WellaNix.Usuarios.Usuario promotor;
        readonly WellaNix.Clientes.Cliente loja1, loja2;
        readonly AvaliacaoCliente visita1, visita2;
        readonly System.DateTime hoje = Grafico.Hoje;

        /// <summary>
        /// Runs before each test and creates both visits. Every test can therefore count on exactly
        /// two visits, one per store, on today's date.
        /// </summary>
        public PesquisaTests(ServidorFixture servidor)
        {
            promotor = v.Usuario(EnumTipoCargo.Promotor);
            loja1 = v.Cliente();
            loja2 = v.Cliente();
            visita1 = v.Visitar(promotor, loja1, hoje.AddHours(9), 20, avaliado: promotor);
            visita2 = v.Visitar(promotor, loja2, hoje.AddHours(10), 20, avaliado: promotor);
        }

        /// <summary>
        /// Fills in the answer id and the promoter on a partly built item and saves it. Callers set
        /// only the fields that matter to their chart.
        /// </summary>
        AvaliacaoClienteQuestionarioItem Item(AvaliacaoClienteQuestionario resposta, AvaliacaoClienteQuestionarioItem item)
        {
            item.IdAvaliacaoClienteQuestionario = resposta.Id;
            item.IdUsuario = promotor.Id;
            return Cadastro.Salvar(item);
        }

        [Fact]
        public void RankingsDeRupturaEAcaoNoPdvEShareDeGondola()
        {
            var m1 = v.Marca();
            var m2 = v.Marca();
            var categoria = v.Categoria();
            var p1 = v.Produto(m1);
            var p2 = v.Produto(m2);
            var ruptura = v.Questionario(EnumTipoFormulario.Ruptura);
            var r1 = v.Responder(visita1, ruptura);
            var r2 = v.Responder(visita2, ruptura);
            // Rupture counts items not marked present. Product 1 is missing in both stores and
            // product 2 only in store 2. This gives product 1 a count of 2 and product 2 a count
            // of 1, the same by brand, and 2 for store 1 and 1 for store 2.
            Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id });
            Item(r1, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id });
            Item(r2, new AvaliacaoClienteQuestionarioItem { IdProduto = p1.Id });
            Item(r2, new AvaliacaoClienteQuestionarioItem { IdProduto = p2.Id, ProdutoPresente = true });
            var d1 = Cadastro.Salvar(new DivulgacaoProduto { Nome = Cadastro.Unico("Ilha "), IdEmpresa = v.Empresa.Id });
            var d2 = Cadastro.Salvar(new DivulgacaoProduto { Nome = Cadastro.Unico("Ponta "), IdEmpresa = v.Empresa.Id });
            var acao = v.Questionario(EnumTipoFormulario.AcaoPDV);
            var a1 = v.Responder(visita1, acao);
            // Display 1 twice on the first visit and display 2 once on the second give 2 and 1 per
            // display. They also give 2 and 1 per store.
            Item(a1, new AvaliacaoClienteQuestionarioItem { IdDivulgacaoProduto = d1.Id });
            Item(a1, new AvaliacaoClienteQuestionarioItem { IdDivulgacaoProduto = d1.Id });
            Item(v.Responder(visita2, acao), new AvaliacaoClienteQuestionarioItem { IdDivulgacaoProduto = d2.Id });
            var share = v.Questionario(EnumTipoFormulario.SharedeGondola);
            var s1 = v.Responder(visita1, share);
            // Three of 10 fronts gives brand 1 a share of 30, and 5 of 10 gives brand 2 a share of
            // 50. The period's 40 equals both their mean and 8 fronts over 20, so this seed does
            // not tell the two apart.
            Item(s1, new AvaliacaoClienteQuestionarioItem { IdMarca = m1.Id, IdCategoria = categoria.Id, FrenteProduto = 3, TotalFrente = 10 });
            Item(s1, new AvaliacaoClienteQuestionarioItem { IdMarca = m2.Id, IdCategoria = categoria.Id, FrenteProduto = 5, TotalFrente = 10 });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            // Checks that the call succeeded and flattens each ranking row to "name=value", so
            // that a whole ranking compares in order.
            string[] Rank(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Graficos.RankingPesquisaDTO>> r)
            {
                Assert.True(r.Sucesso, r.Mensagem);
                return r.Data.Select(x => x.Nome + "=" + x.Valor).ToArray();
            }

            Assert.Equal(new[] { p1.Nome + "=2", p2.Nome + "=1" }, Rank(canal.SelectRankRupturaPorProduto(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { m1.Nome + "=2", m2.Nome + "=1" }, Rank(canal.SelectRankRupturaPorMarca(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { loja1.Nome + "=2", loja2.Nome + "=1" }, Rank(canal.SelectRankRupturaPorCliente(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje)));
            // Passing the promoter's id at this list position empties the ranking. The same id one
            // position later, in the store ranking below, keeps both stores.
            Assert.Empty(Rank(canal.SelectRankRupturaPorProduto(e, promotor.Id, null, null, null, null, null, null, new[] { promotor.Id }, null, null, hoje, hoje)));
            Assert.Equal(new[] { d1.Nome + "=2", d2.Nome + "=1" }, Rank(canal.SelectRankAcaoPDV(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { loja1.Nome + "=2", loja2.Nome + "=1" }, Rank(canal.SelectRankAcaoPDVPorCliente(e, promotor.Id, null, null, null, null, null, null, null, new[] { promotor.Id }, null, hoje, hoje)));

            var porMarca = canal.SelectSharePorMarca(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(porMarca.Sucesso, porMarca.Mensagem);
            Assert.Equal(new[] { 30m, 50m }, new[] { porMarca.Data.Single(s => s.name == m1.Nome).y, porMarca.Data.Single(s => s.name == m2.Nome).y });
            var porCategoria = canal.SelectSharePorMarcaCategoria(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje).Data.Single(s => s.Marca == m2.Nome);
            // SufixoCategoria is the category id as text, and SufixoMarca joins category id and
            // brand id with a dash.
            Assert.Equal(new object[] { categoria.Nome, categoria.Id.ToString(), categoria.Id + "-" + m2.Id, 50m }, new object[] { porCategoria.Categoria, porCategoria.SufixoCategoria, porCategoria.SufixoMarca, porCategoria.Valor });
            // This operation takes the user id before the company id, unlike the calls above.
            var periodo = canal.SelectGraficoSharePeriodo(promotor.Id, e, null, null, null, hoje, hoje, 0).Data;
            Assert.Equal(new[] { hoje.ToString("MM/yyyy") }, periodo.categories);
            Assert.Equal(new[] { 40m }, Grafico.Serie(periodo, "Share"));
        }

        [Fact]
        public void FormulariosRespondidosMetaEIndicadoresDasPesquisas()
        {
            var indicador = Cadastro.Salvar(new TipoIndicador { Nome = Cadastro.Unico("Indicador ") });
            // The question is linked to the indicator type, which is how the per-indicator charts
            // below find its answers.
            var pergunta = v.Questionario(EnumTipoFormulario.PrecoVenda, indicador);
            var categoria = v.Categoria();
            // The answers carry 4 and 8 as their third argument, and the items carry quantities 5
            // and 7. The category chart sums the quantities to 12. The mean chart's 6 equals both
            // (4 + 8) / 2 and (5 + 7) / 2.
            Item(v.Responder(visita1, pergunta, 4), new AvaliacaoClienteQuestionarioItem { IdCategoria = categoria.Id, Quantidade = 5 });
            Item(v.Responder(visita2, pergunta, 8), new AvaliacaoClienteQuestionarioItem { IdCategoria = categoria.Id, Quantidade = 7 });
            var ruptura = v.Questionario(EnumTipoFormulario.Ruptura);
            v.Responder(visita1, ruptura);
            Cadastro.Salvar(new Meta { IdUsuario = promotor.Id, IdEmpresa = v.Empresa.Id, ValorMeta = 4, DataReferencia = hoje, IdTipoMeta = (int)EnumTipoMeta.Pesquisa });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            string nomeFormulario;
            using (var contexto = new SydeRo.Context())
                nomeFormulario = contexto.Set<WellaNix.Formularios.Formulario>().Find(pergunta.IdFormulario).Nome;

            var realizado = canal.SelectRealizadoPorTipoPesquisa(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(realizado.Sucesso, realizado.Mensagem);
            var preco = realizado.Data.Single(r => r.Formulario == nomeFormulario);
            // The price form was answered on both visits, making 2 of 2, or 100. The rupture form
            // was answered only on the first, which gives 50.
            Assert.Equal(new[] { 2, 2, 100, (int)EnumTipoFormulario.PrecoVenda }, new[] { preco.Valor, preco.Total, preco.Porcentagem, preco.IdTipoFormulario });
            Assert.Equal(50, realizado.Data.Single(r => r.IdTipoFormulario == (int)EnumTipoFormulario.Ruptura).Porcentagem);

            // With a survey goal of 4 for this month, the single row reports the month number, a
            // Valor of 50 and an Ideal of 100.
            var meta = canal.SelectPorcentagemMetaRealPesquisa(e, promotor.Id, null, null, null, null, null, null, null, null, null, hoje, hoje).Data.Single();
            Assert.Equal(new object[] { hoje.Month, 50, 100 }, new object[] { meta.NumMes, meta.Valor, meta.Ideal });

            var efetividade = canal.SelectGraficoEfetividadePesquisa(e, new[] { v.Filial.Id }, promotor.Id, hoje, hoje).Data;
            Assert.Equal(2m, Grafico.PorCategoria(efetividade.categories, Grafico.Serie(efetividade, "Realizadas"))[nomeFormulario]);

            var coluna = canal.SelectPesquisaPorIndicadorColuna(e, null, promotor.Id, hoje, hoje, indicador.Id);
            Assert.True(coluna.Sucesso, coluna.Mensagem);
            // There is one series per question, and its single value counts the question's 2
            // answers.
            Assert.Equal(new[] { pergunta.Nome + "=2" }, coluna.Data.series.Select(s => s.name + "=" + s.data.Single()).ToArray());
            var deitado = canal.SelectPesquisaPorIndicadorColunaDeitado(e, null, promotor.Id, hoje, hoje, indicador.Id).Data;
            Assert.Equal(new[] { pergunta.Nome }, deitado.categories);
            Assert.Equal(new[] { 2m }, Grafico.Serie(deitado, indicador.Nome));
            Assert.Equal(new[] { 6m }, Grafico.Serie(canal.SelectPesquisaMediaPorIndicadorColunaDeitado(e, null, promotor.Id, hoje, hoje, indicador.Id).Data, indicador.Nome));
            Assert.Equal(new[] { categoria.Nome + "=12" }, Grafico.Fatias(canal.SelectPesquisaCategoriaPorIndicador(e, null, promotor.Id, hoje, hoje, indicador.Id).Data));
            // A list holding only the id 0 matches nothing and leaves no series.
            Assert.Empty(canal.SelectPesquisaPorIndicadorColuna(e, new[] { 0 }, promotor.Id, hoje, hoje, indicador.Id).Data.series);

            var generico = canal.SelectIndicadorGenerico(e, null, promotor.Id, null, null, null, null, hoje, hoje);
            Assert.True(generico.Sucesso, generico.Mensagem);
            // Two visits to two stores by one user give the three generic indicators in this
            // order. Restricting to store 1 brings the first one down to "1".
            Assert.Equal(new[] { "Visitas=2", "Lojas visitadas=2", "Usuários=1" }, generico.Data.Select(i => i.Nome + "=" + i.Valor).ToArray());
            Assert.Equal("1", canal.SelectIndicadorGenerico(e, null, promotor.Id, null, null, new[] { loja1.Id }, null, hoje, hoje).Data.First().Valor);
        }
    }
}
