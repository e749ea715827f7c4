/*
 * Checks the agenda charts through SOAP against one fixed set of plans and visits. xUnit builds a
 * new instance per test, so each fact runs its own constructor, and with it a fresh Visitas, users
 * and stores. Ana plans two stores on dia1 and one on dia2, and bia plans one on dia2, which gives
 * 2 planned per day and 4 in all. Three visits are then done: ana at loja1 on dia1 (30 min), ana
 * at loja1 on dia2 (60 min, check-in outside the radius), and bia's coaching at loja2 on dia2 (90
 * min). Every assertion traces back to these numbers.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The agenda charts of ServiceWebGrafico over SOAP: store visits planned in the users' agendas
    /// against those done (a check-in at that store that day), the visits done, their time in store
    /// and check-in radius, the users per cargo, the hunters' stores and goals against evaluations.
    /// </summary>
    [Collection("Servidor")]
    public class AgendasTests
    {
        readonly Visitas v = new Visitas();
        readonly WellaNix.Usuarios.Usuario ana, bia;
        readonly WellaNix.Clientes.Cliente loja1, loja2;
        /// <summary>
        /// The two days are the two days before Grafico.Hoje, so every range used here is dia1 to
        /// dia2.
        /// </summary>
        readonly System.DateTime dia1 = Grafico.Hoje.AddDays(-2), dia2 = Grafico.Hoje.AddDays(-1);

        public AgendasTests(ServidorFixture servidor)
        {
            ana = v.Usuario(EnumTipoCargo.Promotor);
            bia = v.Usuario(EnumTipoCargo.Supervisor);
            loja1 = v.Cliente();
            loja2 = v.Cliente();
            v.Planejar(ana, loja1, dia1);
            v.Planejar(ana, loja2, dia1);
            v.Planejar(ana, loja1, dia2);
            v.Planejar(bia, loja2, dia2);
            v.Visitar(ana, loja1, dia1.AddHours(9), 30);
            v.Visitar(ana, loja1, dia2.AddHours(9), 60, noRaio: false);
            // Bia's visit is a coaching. It still counts as a visit done, but not as a survey in
            // the effectiveness chart.
            v.Visitar(bia, loja2, dia2.AddHours(10), 90, Visitas.Coaching);
        }

        [Fact]
        public void AsVisitasPlanejadasSaoComparadasComAsFeitasPorDiaSemanaFilialEPeriodo()
        {
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            var dias = new[] { dia1.ToString("dd/MM/yyyy"), dia2.ToString("dd/MM/yyyy") };

            var planejadas = canal.SelectAgendasPlanejadasEmpresa(e, null, null, dia1, dia2);
            Assert.True(planejadas.Sucesso, planejadas.Mensagem);
            Assert.Equal(dias, planejadas.Data.categories);
            // Each day has two planned store visits.
            Assert.Equal(new[] { 2m, 2m }, Grafico.Serie(planejadas.Data, "Planejadas"));

            var porcentagem = canal.SelectAgendasPorcentagemEmpresa(e, null, null, dia1, dia2);
            Assert.Equal(dias, porcentagem.Data.categories);
            // On dia1 one of two plans was visited (50%). On dia2 both were (100%).
            Assert.Equal(new[] { 50m, 100m }, Grafico.Serie(porcentagem.Data, "Realizado"));

            var semanal = canal.SelectAgendasPorcentagemSemanal(e, new[] { v.Filial.Id }, null, dia1, dia2);
            Assert.Equal(new[] { "Semana 1" }, semanal.Data.categories);
            // Both days fall in one week category: 3 visits done out of 4 planned gives 75%.
            Assert.Equal(new[] { 75m }, Grafico.Serie(semanal.Data, "Realizado"));

            var filial = canal.SelectAgendasPorcentagemFilialEmpresa(e, null, null, dia1, dia2);
            Assert.Equal(new[] { v.Filial.Nome }, filial.Data.categories);
            Assert.Equal(new[] { 75m }, filial.Data.series.Single().data);

            var periodo = canal.SelectIndicadoresSelsara(e, null, null, ana.Id, dia1, dia2).Data;
            // A null user list counts every user, giving 4 planned, 3 done and 75.00%. Limiting to
            // bia leaves her single plan, which was done.
            Assert.Equal(new[] { "4", "3", "75.00%" }, new[] { periodo.Visitas, periodo.Realizadas, periodo.Porcentagem });
            periodo = canal.SelectIndicadoresSelsara(e, null, new[] { bia.Id }, ana.Id, dia1, dia2).Data;
            Assert.Equal(new[] { "1", "1", "100.00%" }, new[] { periodo.Visitas, periodo.Realizadas, periodo.Porcentagem });

            // Albetec's indicators take the store list too: loja1 was planned twice and visited twice.
            var albetec = canal.SelectIndicadoresAlbetec(e, null, null, null, null, null, new[] { loja1.Id }, null, null, ana.Id, dia1, dia2);
            Assert.True(albetec.Sucesso, albetec.Mensagem);
            Assert.Equal(new[] { "2", "2", "100.00%" }, new[] { albetec.Data.Visitas, albetec.Data.Realizadas, albetec.Data.Porcentagem });
            // A filter list holding only id 0 matches nothing, so the count drops to "0".
            Assert.Equal("0", canal.SelectIndicadoresAlbetec(e, null, null, null, null, null, null, new[] { 0 }, null, ana.Id, dia1, dia2).Data.Visitas);
        }

        [Fact]
        public void AsVisitasFeitasSaoContadasComSeuTempoNaLojaERaioDeCheckIn()
        {
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            var dias = new[] { dia1.ToString("dd/MM/yyyy"), dia2.ToString("dd/MM/yyyy") };

            var executadas = canal.SelectAgendasExecutadasPeriodoEmpresa(e, null, null, dia1, dia2);
            Assert.True(executadas.Sucesso, executadas.Mensagem);
            Assert.Equal(dias, executadas.Data.categories);
            // Visits done per day: one on dia1, then ana's and bia's on dia2.
            Assert.Equal(new[] { 1m, 2m }, Grafico.Serie(executadas.Data, "Executadas"));
            // Hours are the summed minutes / 60: 30 → 0.5 and 60 + 90 → 2.5. Time in store is the
            // mean per visit: 30, and (60 + 90) / 2 = 75.
            Assert.Equal(new[] { 0.5m, 2.5m }, Grafico.Serie(canal.SelectAgendasHorasTrabalhadasEmpresa(e, null, null, dia1, dia2).Data, "Horas"));
            Assert.Equal(new[] { 30m, 75m }, Grafico.Serie(canal.SelectAgendasPermanenciaLojaEmpresa(e, null, null, dia1, dia2).Data, "Permanência"));

            var porUsuario = canal.SelectAgendasPermanenciaLojaUsuario(e, null, null, dia1, dia2).Data;
            Assert.Equal(dias, porUsuario.categories);
            Assert.Equal(new[] { 30m, 60m }, Grafico.Serie(porUsuario, ana.Nome));
            // Bia did no visit on dia1, so her series holds 0 there and keeps both day categories
            // aligned.
            Assert.Equal(new[] { 0m, 90m }, Grafico.Serie(porUsuario, bia.Nome));

            var checkIn = canal.SelectCheckInForaRaioEmpresa(e, null, null, dia1, dia2);
            Assert.Equal("Aderência Check-In", checkIn.Data.series.Single().name);
            // Two check-ins are within the radius and ana's dia2 check-in is outside it. On dia2
            // for ana alone, the check-out list is expected to show only the out-of-radius slice.
            Assert.Equal(new[] { "Dentro do raio=2", "Fora do raio=1" }, Grafico.Fatias(checkIn.Data));
            Assert.Equal(new[] { "Fora do raio=1" }, Grafico.Fatias(canal.SelectCheckOutForaRaioEmpresa(e, null, new[] { ana.Id }, dia2, dia2).Data));

            var efetividade = canal.SelectEfetividadePesquisasUsuario(e, null, ana.Id, dia1, dia2).Data;
            // PorCategoria pairs each category with its series value, so the check can look values
            // up by user name instead of by position.
            var visitas = Grafico.PorCategoria(efetividade.categories, Grafico.Serie(efetividade, "Visitas"));
            var pesquisas = Grafico.PorCategoria(efetividade.categories, Grafico.Serie(efetividade, "Pesquisas"));
            Assert.Equal(new[] { 2m, 1m }, new[] { visitas[ana.Nome], visitas[bia.Nome] });
            // Ana has two visits and two surveys. Bia has one visit and no survey, since her visit
            // was a coaching.
            Assert.Equal(new[] { 2m, 0m }, new[] { pesquisas[ana.Nome], pesquisas[bia.Nome] });
        }

        [Fact]
        public void UsuariosPorCargoLojasDoHunterEMetaContraRealizado()
        {
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            // A store with ana as its hunter. The hunter count for today below is expected to be
            // "1".
            Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Prospecto "), IdEmpresa = e, IdHunter = ana.Id });
            // A survey goal of 4 on dia1. The goal chart is expected to set it against ana's two
            // surveys.
            Cadastro.Salvar(new Meta { IdUsuario = ana.Id, IdEmpresa = e, ValorMeta = 4, DataReferencia = dia1, IdTipoMeta = (int)EnumTipoMeta.Pesquisa });

            var ativos = canal.SelectUsuarioAtivosEmpresa(e, new[] { v.Filial.Id }, ana.Id, null);
            Assert.True(ativos.Sucesso, ativos.Mensagem);
            // Within the branch there are two series, one per role of ana and bia, each holding
            // one user. Limiting to bia leaves one series.
            Assert.Equal(2, ativos.Data.series.Count);
            Assert.All(ativos.Data.series, s => Assert.Equal(new[] { 1m }, s.data));
            Assert.Single(canal.SelectUsuarioAtivosEmpresa(e, null, ana.Id, new[] { bia.Id }).Data.series);

            Assert.Equal("1", canal.SelectHunterPorEmpresa(e, Grafico.Hoje, Grafico.Hoje).Data);

            var metaReal = canal.SelectGraficoMetaReal(e, null, null, dia1, dia2);
            Assert.True(metaReal.Sucesso, metaReal.Mensagem);
            Assert.Equal(new[] { "Pesquisa" }, metaReal.Data.categories);
            Assert.Equal(new[] { 4m }, Grafico.Serie(metaReal.Data, "Meta"));
            Assert.Equal(new[] { 2m }, Grafico.Serie(metaReal.Data, "Realizado"));
        }
    }
}
