/*
 * Seeds coaching and Diz Aí evaluations through Cena and checks the matching report methods of
 * Cena.Servico, reading DataSet columns with Cena.Coluna and Cena.Numeros or typed results
 * directly. The type number given to cena.Avaliacao decides which report an evaluation reaches, so
 * each test adds an evaluation of another type that the reports must leave out. The coaching test
 * keeps the supervisor as the person coached, and the performance header is expected to show the
 * executor as his superior.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The coaching and Diz Aí reports over SOAP: the coaching answers by step, per client and per
    /// person coached, the last coachings a user received (with their steps), and the Diz Aí
    /// answers and images.
    /// </summary>
    [Collection("Servidor")]
    public class CoachingTests
    {
        public CoachingTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void RelatoriosDeCoachingTrazemPassosNotasEOsUltimosRecebidos()
        {
            var cena = new Cena();
            int e = cena.Empresa.Id, u = cena.Executor.Id, coachado = cena.Supervisor.Id;
            // The coached person is the supervisor; the performance header built from this
            // evaluation is expected to name the executor as Superior.
            var coaching = cena.Avaliacao(901, DateTime.Today, idAvaliado: coachado);
            cena.Resposta(coaching, 401, "Abordagem", nota: 6);
            // Two answered steps with notes 6 and 10; the analytic report and the step list are
            // both expected to keep this order.
            cena.Resposta(coaching, 401, "Fechamento", nota: 10);
            // A second evaluation of another type for the same person; the PDV report still
            // expects a single coaching.
            cena.Avaliacao(902, DateTime.Today, idAvaliado: coachado);
            var s = Cena.Servico;
            DateTime hoje = DateTime.Today;

            var analitico = s.SelectAvaliacaoCoachingAnalitico(e, u, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            Assert.Equal(new[] { "Abordagem", "Fechamento" }, Cena.Coluna(analitico.Data, "Resposta"));
            Assert.All(Cena.Coluna(analitico.Data, "Avaliado"), a => Assert.Equal(cena.Supervisor.Nome, a));
            Assert.StartsWith("Abordagem passo ", Cena.Coluna(analitico.Data, "Passo")[0]);

            var pdv = s.SelectAvaliacaoCoachingPDV(e, u, null, null, null, null, null, null, null, new[] { u }, hoje, hoje);
            Assert.Equal(new[] { cena.Cliente.Nome }, Cena.Coluna(pdv.Data, "Cliente"));
            Assert.Equal(new[] { 1m, 9m }, new[] { Cena.Numeros(pdv.Data, "Coachings")[0], Cena.Numeros(pdv.Data, "NotaMedia")[0] });
            var porUsuario = s.SelectCoachingSinteticoUsuarioSelsara(e, u, null, null, new[] { cena.Filial.Id }, new[] { coachado }, hoje, hoje);
            Assert.True(porUsuario.Sucesso, porUsuario.Mensagem);
            Assert.Equal(new[] { cena.Supervisor.Nome }, Cena.Coluna(porUsuario.Data, "Usuario"));
            Assert.Equal(new[] { 8.5m }, Cena.Numeros(porUsuario.Data, "NotaMedia"));

            var ultimos = s.SelectAvaliacaoCoachingPerformance(e, coachado);
            Assert.True(ultimos.Sucesso, ultimos.Mensagem);
            Assert.Equal(new[] { cena.Supervisor.Nome, cena.Executor.Nome, cena.Filial.Nome }, new[] { ultimos.Data.Usuario, ultimos.Data.Superior, ultimos.Data.Filial });
            var detalhe = Assert.Single(ultimos.Data.ListaRelatorioUltimosCoachingsDetalhe);
            // QuantidadeClientes comes back as text, so "1" is compared as a string next to the id
            // and the note.
            Assert.Equal(new object[] { coaching.Id, "1", 8.5m }, new object[] { detalhe.IdAvaliacao, detalhe.QuantidadeClientes, detalhe.Nota });
            Assert.Equal(new[] { 6m, 10m }, detalhe.ListaRelatorioUltimosCoachingsDetalhePassos.Select(p => p.Nota).ToArray());
            // Someone who was never coached gets the header without coachings.
            Assert.Empty(s.SelectAvaliacaoCoachingPerformance(e, u).Data.ListaRelatorioUltimosCoachingsDetalhe);
        }

        [Fact]
        public void DizAiTrazAsRespostasEAsImagensDasAvaliacoesDizAi()
        {
            var cena = new Cena();
            var dizAi = cena.Avaliacao(903, DateTime.Today);
            var resposta = cena.Resposta(dizAi, 406, "Falta produto");
            // Links the image to the answer through GUID and to the evaluation through
            // GUIDAvaliacao, the two links the Diz Aí gallery is expected to follow.
            WellaNix.Avaliacoes.AvaliacaoImagem imagem = Cadastro.Salvar(new WellaNix.Avaliacoes.AvaliacaoImagem { GUID = resposta.GUID, GUIDAvaliacao = dizAi.GUID, Imagem = "diz.jpg", IdTipoIndicadorAvaliacaoImagem = 1404 });
            // An answer under an evaluation of another type, which the Diz Aí analytic report must
            // leave out.
            cena.Resposta(cena.Avaliacao(902, DateTime.Today), 406, "Pesquisa");
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime hoje = DateTime.Today;

            var analitico = s.SelectAvaliacaoDizAiAnalitico(e, u, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            Assert.Equal(new[] { "Falta produto" }, Cena.Coluna(analitico.Data, "Resposta"));
            // Filtered to the scene's client, the gallery expects exactly the one image, labelled
            // with the DizAi indicator.
            var galeria = s.SelectGaleriaImagensDizAi(hoje, hoje, u, e, null, null, null, null, null, null, null, null, null, null, new[] { cena.Cliente.Id }, 0);
            Assert.True(galeria.Sucesso, galeria.Mensagem);
            var unica = Assert.Single(galeria.Data);
            Assert.Equal(imagem.Id, unica.IdAvaliacaoImagem);
            Assert.Equal("DizAi", unica.Indicador);
        }
    }
}
