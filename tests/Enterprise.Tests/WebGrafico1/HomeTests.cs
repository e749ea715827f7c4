/*
 * Seeds one supervisor with a promoter under them, two coachings of that promoter, one plain visit
 * by the promoter and a coaching goal of 4 for the current month. It then calls the home chart
 * operations of Grafico.Canal() for the kinds "Usuario", "Equipe" and an unknown kind. Every
 * expected number is traced from that seed: the supervisor's own coachings land under "Usuario",
 * and the promoter's visit lands under "Equipe". An unknown kind yields empty data rather than a
 * failure.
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
    /// The home charts of ServiceWebGrafico over SOAP: the coachings and surveys of this year per
    /// month and this month's share of the goals, of the user ("Usuario") or of the team whose
    /// superior the user is ("Equipe"); any other kind gives empty data.
    /// </summary>
    [Collection("Servidor")]
    public class HomeTests
    {
        /// <summary>
        /// xUnit hands in the fixture shared by the "Servidor" collection, which keeps these tests
        /// in sequence with the other classes of that collection. The body keeps nothing from it.
        /// </summary>
        public HomeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsGraficosDaHomeContamAsAvaliacoesDoUsuarioOuDaEquipe()
        {
            var v = new Visitas();
            var sup = v.Usuario(EnumTipoCargo.Supervisor);
            // Passing sup makes the supervisor the promoter's superior, which is what lets the
            // promoter's visit count for the supervisor's "Equipe".
            var promotor = v.Usuario(EnumTipoCargo.Promotor, sup);
            var loja = v.Cliente();
            var hoje = Grafico.Hoje;
            // Two identical coachings of the promoter give ValorCoaching 2 for "Usuario". The team
            // kind reports 0 coachings, because these belong to the supervisor alone.
            v.Visitar(sup, loja, hoje, 10, Visitas.Coaching, avaliado: promotor);
            v.Visitar(sup, loja, hoje, 10, Visitas.Coaching, avaliado: promotor);
            // This single visit by the subordinate is the team's only survey. "Equipe" therefore
            // reports ValorPesquisa and QtdePesquisa 1, while the supervisor's own survey count
            // stays 0.
            v.Visitar(promotor, loja, hoje, 10);
            // With a coaching goal of 4 and 2 coachings done, the share comes out as 2 of 4, the
            // "50%" asserted in the complement.
            Cadastro.Salvar(new Meta { IdUsuario = sup.Id, IdEmpresa = v.Empresa.Id, ValorMeta = 4, DataReferencia = hoje, IdTipoMeta = (int)EnumTipoMeta.Coaching });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            // Month labels are compared as text in MM/yyyy form, so the seed must fall in the same
            // month as Grafico.Hoje.
            var mes = hoje.ToString("MM/yyyy");

            var progresso = canal.SelectGraficoProgresso(e, sup.Id, "Usuario");
            Assert.True(progresso.Sucesso, progresso.Mensagem);
            var linha = progresso.Data.Single();
            // A single row covers both series. It carries the month label twice, once for coaching
            // and once for surveys.
            Assert.Equal(new object[] { mes, 2, mes, 0 }, new object[] { linha.MesCoaching, linha.ValorCoaching, linha.MesPesquisa, linha.ValorPesquisa });
            Assert.Equal(1, canal.SelectGraficoProgresso(e, sup.Id, "Equipe").Data.Single().ValorPesquisa);
            Assert.Empty(canal.SelectGraficoProgresso(e, sup.Id, "Outro").Data);

            var complemento = canal.SelectComplementoGraficoProgresso(e, sup.Id, "Usuario").Data;
            Assert.Equal(new object[] { 2, "50%", 0, "0%" }, new object[] { complemento.QtdeCoaching, complemento.PorcentagemCoaching, complemento.QtdePesquisa, complemento.PorcentagemPesquisa });
            complemento = canal.SelectComplementoGraficoProgresso(e, sup.Id, "Equipe").Data;
            Assert.Equal(new object[] { 0, 1 }, new object[] { complemento.QtdeCoaching, complemento.QtdePesquisa });

            var home = canal.SelectGraficoLinhaHome(e, sup.Id, "Usuario");
            Assert.True(home.Sucesso, home.Mensagem);
            // Each point is formatted with "0" so that a decimal 2 compares as "2". The coaching
            // line exists only for "Usuario" and the survey line only for "Equipe".
            Assert.Equal(new[] { mes + "=2" }, home.Data.Select(p => p.year + "=" + p.value.ToString("0")).ToArray());
            Assert.Empty(canal.SelectGraficoLinhaHome(e, sup.Id, "Equipe").Data);
            Assert.Equal(new[] { mes + "=1" }, canal.SelectGraficoLinhaPesquisaHome(e, sup.Id, "Equipe").Data.Select(p => p.year + "=" + p.value.ToString("0")).ToArray());
            Assert.Empty(canal.SelectGraficoLinhaPesquisaHome(e, sup.Id, "Usuario").Data);
        }
    }
}
