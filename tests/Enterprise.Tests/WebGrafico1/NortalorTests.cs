/*
 * Seeds a promoter who plans one visit to a store, then visits it twice and answers the point
 * checklist form on the first visit. The answer carries one negotiated and two won agreements on
 * one product and one display. A justification is added on the plan. The Nortalor dashboards of
 * Grafico.Canal() are then read for today and checked against counts and averages traced from that
 * seed.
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
    /// The Nortalor dashboards of ServiceWebGrafico over SOAP: extra display points negotiated and
    /// won per product and per display, the displays won, the agenda justifications per type and
    /// per user, and the average time in store per user.
    /// </summary>
    [Collection("Servidor")]
    public class NortalorTests
    {
        /// <summary>
        /// The constructor only receives the shared "Servidor" collection fixture and stores
        /// nothing.
        /// </summary>
        public NortalorTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AcordosPontosExtrasJustificativasETempoEmLoja()
        {
            var v = new Visitas();
            var promotor = v.Usuario(EnumTipoCargo.Promotor);
            var loja = v.Cliente();
            var hoje = Grafico.Hoje;
            var agenda = v.Planejar(promotor, loja, hoje);
            // The two visits take 40 and 20 as their third argument. Their average, 30, is the
            // "Tempo médio" asserted for the promoter.
            var visita = v.Visitar(promotor, loja, hoje.AddHours(9), 40);
            v.Visitar(promotor, loja, hoje.AddHours(14), 20);
            var produto = v.Produto();
            var ilha = Cadastro.Salvar(new DivulgacaoProduto { Nome = Cadastro.Unico("Ilha "), IdEmpresa = v.Empresa.Id });
            var resposta = v.Responder(visita, v.Questionario(EnumTipoFormulario.PontoChecklistNortalor));
            // Every agreement sits on the same answer, product and display and differs only in its
            // negotiation type. As a result, the product chart and the display chart show
            // identical series.
            void Acordo(EnumTipoNegociacaoPontoExtra tipo) => Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = resposta.Id, IdUsuario = promotor.Id, IdProduto = produto.Id, IdDivulgacaoProduto = ilha.Id, IdTipoNegociacaoDivulgacaoProduto = (int)tipo });
            // One negotiated and two won agreements give the series values "Negociado=1" and
            // "Conquistado=2".
            Acordo(EnumTipoNegociacaoPontoExtra.Negociado);
            Acordo(EnumTipoNegociacaoPontoExtra.Conquistado);
            Acordo(EnumTipoNegociacaoPontoExtra.Conquistado);
            var tipoJustificativa = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = v.Empresa.Id });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = promotor.Id, IdCliente = loja.Id, Justificativa = "Loja fechada", IdTipoAgendaJustificativa = tipoJustificativa.Id });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            var usuarios = new[] { promotor.Id };

            var acordo = canal.SelectDashAcordoNortalor(e, promotor.Id, (int)EnumTipoCargo.Supervisor, 0, null, null, usuarios, hoje, hoje);
            Assert.True(acordo.Sucesso, acordo.Mensagem);
            Assert.Equal(new[] { produto.Nome }, acordo.Data.AcordoPorProduto.categories);
            Assert.Equal(new[] { "Negociado=1", "Conquistado=2" }, acordo.Data.AcordoPorProduto.series.Select(s => s.name + "=" + s.data.Single()));
            Assert.Equal(new[] { ilha.Nome }, acordo.Data.AcordoPorPonto.categories);
            Assert.Equal(new[] { "Negociado=1", "Conquistado=2" }, acordo.Data.AcordoPorPonto.series.Select(s => s.name + "=" + s.data.Single()));

            // The extra point chart counts only the 2 won agreements for the display. The
            // negotiated one is not included.
            var pontoExtra = canal.SelectDashPontoExtraNortalor(e, promotor.Id, 0, 0, null, new[] { loja.Id }, null, hoje, hoje);
            Assert.True(pontoExtra.Sucesso, pontoExtra.Mensagem);
            Assert.Equal(new[] { ilha.Nome + "=2" }, Grafico.Fatias(pontoExtra.Data));
            // A list holding only the id 0 matches no record, so the single series comes back with
            // no data.
            Assert.Empty(canal.SelectDashPontoExtraNortalor(e, promotor.Id, 0, 0, new[] { 0 }, null, null, hoje, hoje).Data.series.Single().data);

            // The one justification counts 1 under its type and 1 under the promoter.
            var justificativa = canal.SelectDashJustificativaNortalor(e, promotor.Id, 0, 0, null, null, usuarios, hoje, hoje);
            Assert.True(justificativa.Sucesso, justificativa.Mensagem);
            Assert.Equal(new[] { tipoJustificativa.Nome + "=1" }, Grafico.Fatias(justificativa.Data.JustificativaPorTipo));
            Assert.Equal(new[] { promotor.Nome + "=1" }, Grafico.Fatias(justificativa.Data.JustificativaPorUsuario));

            var tempo = canal.SelectDashTempoLojaPorUsuarioNortalor(e, promotor.Id, 0, 0, null, null, null, hoje, hoje);
            Assert.True(tempo.Sucesso, tempo.Mensagem);
            Assert.Equal(new[] { promotor.Nome }, tempo.Data.categories);
            Assert.Equal(new[] { 30m }, Grafico.Serie(tempo.Data, "Tempo médio"));
        }
    }
}
