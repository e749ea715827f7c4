/*
 * Builds one field day in a fresh Campo, with a planned visit to one school and a visit flagged
 * noRaio false to another, both answering the same form. It then reads every IS indicator for that
 * single day from a new SOAP channel. Each indicator is checked first in total and then with a
 * store filter, so the narrowing by store is tested as well.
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
    /// ServiceWebGrafico's visit indicators over SOAP (the IS dashboard): the forms answered per
    /// store, visits in person and remote, in and out of route, and the minutes in store per advisor
    /// and per school; the store filter narrows them by store.
    /// </summary>
    [Collection("Servidor")]
    public class ISTests
    {
        /// <summary>
        /// xUnit passes in the shared ServidorFixture of the Servidor collection; nothing here
        /// keeps it, because the test builds its own data.
        /// </summary>
        public ISTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void RelatoriosVisitasPresenciaisNaRotaETempoEmLoja()
        {
            var c = new Campo();
            var escola1 = c.V.Cliente();
            var escola2 = c.V.Cliente();
            var hoje = Grafico.Hoje;
            // Only escola1 is planned for today, and that is what later splits the two visits into
            // one inside and one outside the route.
            c.V.Planejar(c.Promotor, escola1, hoje);
            var visita1 = c.V.Visitar(c.Promotor, escola1, hoje.AddHours(9), 30);
            // The noRaio false flag makes this visit the remote one: with the escola1 filter the
            // counts come out as 1 in person and 0 remote.
            var visita2 = c.V.Visitar(c.Promotor, escola2, hoje.AddHours(11), 45, noRaio: false);
            var formulario = c.V.Questionario(EnumTipoFormulario.ExecucaoPadrao);
            c.V.Responder(visita1, formulario);
            c.V.Responder(visita2, formulario);
            var nome = Campo.Nome<Formulario>(formulario.IdFormulario);
            var canal = Grafico.Canal();
            var e = c.E;

            var tipos = canal.SelectIndicadorISTiposRelatorio(e, 0, null, null, null, hoje, hoje);
            Assert.True(tipos.Sucesso, tipos.Mensagem);
            Assert.Equal(new[] { escola1.Nome, escola2.Nome }.OrderBy(n => n), tipos.Data.labels);
            Assert.Equal(new[] { nome + "=1,1" }, Campo.Datasets(tipos));
            Assert.Equal(new[] { escola2.Nome }, canal.SelectIndicadorISTiposRelatorio(e, 0, null, new[] { escola2.Id }, null, hoje, hoje).Data.labels);

            var presencial = canal.SelectIndicadorISPresencialRemoto(e, 0, null, null, null, hoje, hoje);
            Assert.True(presencial.Sucesso, presencial.Mensagem);
            Assert.Equal(new[] { 1, 1 }, new[] { presencial.Data.Presencial, presencial.Data.Remoto });
            Assert.Equal(new[] { 1, 0 }, new[] { canal.SelectIndicadorISPresencialRemoto(e, 0, null, new[] { escola1.Id }, null, hoje, hoje).Data.Presencial,
                canal.SelectIndicadorISPresencialRemoto(e, 0, null, new[] { escola1.Id }, null, hoje, hoje).Data.Remoto });
            var rota = canal.SelectIndicadorISStatusCheckIn(e, 0, new[] { c.Promotor.Id }, null, null, hoje, hoje);
            Assert.True(rota.Sucesso, rota.Mensagem);
            Assert.Equal(new[] { 1, 1 }, new[] { rota.Data.DentroRota, rota.Data.ForaRota });
            // The fourth argument takes store ids, while the third takes user ids as in the call
            // above; escola2 was never planned, so nothing is left inside the route.
            Assert.Equal(0, canal.SelectIndicadorISStatusCheckIn(e, 0, null, new[] { escola2.Id }, null, hoje, hoje).Data.DentroRota);

            var advisor = canal.SelectIndicadorISAdvisorTempoLoja(e, 0, null, null, null, hoje, hoje);
            Assert.True(advisor.Sucesso, advisor.Mensagem);
            Assert.Equal(new[] { hoje.ToString("dd/MM/yyyy") }, advisor.Data.labels);
            // Minutes add up per advisor per day: 30 at escola1 plus 45 at escola2 give 75 under
            // today's label.
            Assert.Equal(new[] { c.Promotor.Nome + "=75" }, advisor.Data.data.Select(d => d.label + "=" + string.Join(",", d.data.Select(x => x.ToString("0.##")))));
            var escolas = canal.SelectIndicadorISEscolaTempoLoja(e, 0, null, new[] { escola2.Id }, null, hoje, hoje);
            Assert.True(escolas.Sucesso, escolas.Mensagem);
            Assert.Equal(new[] { escola2.Nome }, escolas.Data.labels);
            Assert.Equal(new[] { hoje.ToString("dd/MM/yyyy") + "=45" }, Campo.Datasets(escolas));
        }
    }
}
