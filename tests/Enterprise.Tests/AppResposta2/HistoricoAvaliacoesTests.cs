/*
 * Checks three history lists against visits that the Visitas helper records yesterday at set
 * hours. A supervisor makes two surveys at one store and a coaching at another store that
 * evaluates a promoter. The promoter makes one survey at the first store. From this one set of
 * visits the test checks each list's filter and its newest-first order.
 */
using System;
using System.Linq;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Avaliacoes;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The evaluation histories the app shows: the dates of the user's surveys
    /// (SelectRetornaDataUltimasPesquisas), the coachings the user made (SelectHistoricoUltimosCoaching)
    /// and the evaluations made at a store (SelectHistoricoCliente, at SelectHistoricoUltimoPdvIdeal).
    /// </summary>
    [Collection("Servidor")]
    public class HistoricoAvaliacoesTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public HistoricoAvaliacoesTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void PesquisasCoachingsEVisitasDaLojaDoMaisNovoAoMaisAntigo()
        {
            var v = new Visitas();
            var supervisor = v.Usuario();
            var promotor = v.Usuario();
            var loja = v.Cliente();
            // Yesterday at 09:30 is the base time. The other visits are placed at +1 h and +5 h
            // from it, so their order by time is known.
            var ontem = DateTime.Today.AddDays(-1).AddHours(9.5);
            var pesquisaAntiga = v.Visitar(supervisor, loja, ontem, 10);
            var pesquisa = v.Visitar(supervisor, loja, ontem.AddHours(5), 10);
            // This coaching evaluates the promoter with a score of 7.5. It is made at a different
            // store, so it must not show in the first store's history.
            var coaching = v.Visitar(supervisor, v.Cliente(), ontem, 10, Visitas.Coaching, avaliado: promotor, nota: 7.5m);
            var doPromotor = v.Visitar(promotor, loja, ontem.AddHours(1), 10);

            var pesquisas = App.Lista("SelectRetornaDataUltimasPesquisas?IdUsuario=" + supervisor.Id);
            // Only the supervisor's surveys are listed, the 14:30 one before the 09:30 one. The
            // coaching the supervisor also made is not among them.
            Assert.Equal(new[] { pesquisa.IdAvaliacao, pesquisaAntiga.IdAvaliacao }, pesquisas.Select(p => (int)p["IdAvaliacao"]));
            // The newest survey was taken at 09:30 + 5 h, which gives "14:30" on yesterday's date.
            Assert.Equal(new[] { ontem.ToString("dd/MM/yyyy"), "14:30" }, new[] { (string)pesquisas[0]["Data"], (string)pesquisas[0]["Hora"] });

            var lido = Assert.Single(App.Lista("SelectHistoricoUltimosCoaching?IdUsuario=" + supervisor.Id));
            // The coaching row names the evaluated promoter, not the supervisor who made it. The
            // score of 7.5 is expected with two decimals, as "7.50".
            Assert.Equal(new[] { promotor.Id.ToString(), promotor.Nome, coaching.IdAvaliacao.ToString(), Campo.Buscar<Avaliacao>(coaching.IdAvaliacao).GUID, ontem.ToString("dd/MM/yyyy"), "7.50" },
                new[] { "IdUsuario", "Nome", "IdAvaliacao", "GUIDAvaliacao", "DataInclusao", "Nota" }.Select(c => (string)lido[c]));

            var historico = App.Lista("SelectHistoricoUltimoPdvIdeal?IdCliente=" + loja.Id);
            // The store's history takes every user's visits in newest-first order: 14:30 by the
            // supervisor, 10:30 by the promoter and 09:30 by the supervisor.
            Assert.Equal(new[] { pesquisa.IdAvaliacao, doPromotor.IdAvaliacao, pesquisaAntiga.IdAvaliacao }, historico.Select(h => (int)h["IdAvaliacao"]));
            Assert.Equal(new[] { supervisor.Nome, promotor.Nome, supervisor.Nome }, App.Campo(historico, "Usuario"));
            Assert.Equal(loja.Nome, (string)historico[0]["Cliente"]);
        }
    }
}
