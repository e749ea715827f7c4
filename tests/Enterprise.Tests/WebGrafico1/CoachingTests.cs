/*
 * Checks the coaching charts through SOAP. A supervisor coaches two promotors at one planned store
 * today. The first coaching gets a true flag and a grade of 8. The second gets a false flag and a
 * grade of 6. Both are answered on one coaching questionnaire step, and the supervisor has a
 * coaching goal of 4 for the month. The expected values all come from these figures: a mean grade
 * of 7, 2 of 4 coachings done, one of the two check-ins counted as adherent, and per-promotor
 * means of 8 and 6. The hierarchy list arguments are mostly null; passing p1 alone or id 0 narrows
 * the results.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Formularios;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The coaching charts of ServiceWebGrafico over SOAP: the grades per step, the month's goal
    /// against the coachings done, the check-in radius of their store visits, the supervisor's
    /// monthly adherence and the average grade per promotor, narrowed by the hierarchy lists.
    /// </summary>
    [Collection("Servidor")]
    public class CoachingTests
    {
        public CoachingTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsCoachingsDoPeriodoSaoMedidosContraNotasMetasRaioEAgenda()
        {
            var v = new Visitas();
            var sup = v.Usuario(EnumTipoCargo.Supervisor);
            var p1 = v.Usuario(EnumTipoCargo.Promotor, sup);
            var p2 = v.Usuario(EnumTipoCargo.Promotor, sup);
            var loja = v.Cliente();
            var hoje = Grafico.Hoje;
            v.Planejar(sup, loja, hoje);
            // The true / false argument of the two coachings is expected to split them as adherent
            // and not adherent, which gives the 50% check-in and client figures below.
            var c1 = v.Visitar(sup, loja, hoje.AddHours(8), 30, Visitas.Coaching, true, p1, 8);
            var c2 = v.Visitar(sup, loja, hoje.AddHours(9), 30, Visitas.Coaching, false, p2, 6);
            var abordagem = v.Questionario(EnumTipoFormulario.Coaching);
            v.Responder(c1, abordagem, 8);
            v.Responder(c2, abordagem, 6);
            Cadastro.Salvar(new Meta { IdUsuario = sup.Id, IdEmpresa = v.Empresa.Id, IdFilial = v.Filial.Id, ValorMeta = 4, DataReferencia = hoje, IdTipoMeta = (int)EnumTipoMeta.Coaching });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            var p1s = new[] { p1.Id };

            var passo = canal.SelectGraficoAderenciaPasso(e, sup.Id, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(passo.Sucesso, passo.Mensagem);
            using (var contexto = new SydeRo.Context())
                Assert.Equal(contexto.Set<Passo>().Find(abordagem.IdPasso).Nome, passo.Data.Single().Descricao);
            // The step grade is the mean of the two answers: (8 + 6) / 2 = 7.
            Assert.Equal(7m, passo.Data.Single().Nota);

            var porcentagem = canal.SelectPorcentagemMetaRealCoaching(e, sup.Id, null, null, null, null, null, null, null, null, null, hoje, hoje).Data.Single();
            // Two coachings against a goal of 4 gives 50 against an ideal of 100, in a single row
            // for the current month.
            Assert.Equal(new object[] { hoje.Month, hoje.ToString("MM/yyyy"), 50, 100 }, new object[] { porcentagem.NumMes, porcentagem.Meses, porcentagem.Valor, porcentagem.Ideal });
            // Limiting the promotor list to p1 leaves one coaching of 4, which is 25.
            Assert.Equal(25, canal.SelectPorcentagemMetaRealCoaching(e, sup.Id, null, null, null, null, null, null, null, p1s, null, hoje, hoje).Data.Single().Valor);

            var selsara = canal.SelectMetaRealCoachingSelsara(e, sup.Id, null, null, new[] { v.Filial.Id }, null, null, null, null, null, null, hoje, hoje).Data.Single();
            Assert.Equal(new[] { 50, 2, 4 }, new[] { selsara.Valor, selsara.Realizado, selsara.Ideal });

            // One client visit is counted adherent and one is not: 1 of 2 is 50.00%.
            var clientes = canal.SelectCoachingIndicadorCliente(e, sup.Id, null, null, null, null, null, null, null, null, null, hoje, hoje).Data;
            Assert.Equal(new object[] { 1, 1, 2, "50.00%" }, new object[] { clientes.TotalAderente, clientes.TotalNaoAderente, clientes.Total, clientes.Aderencia });
            Assert.Equal(0, canal.SelectCoachingIndicadorCliente(e, sup.Id, null, null, null, null, null, null, null, new[] { 0 }, null, hoje, hoje).Data.Total);

            var aderencia = canal.SelectAderenciaCoaching(e, sup.Id).Data.Single();
            Assert.Equal(hoje.Month, aderencia.NumMes);
            // The one planned store was visited (100%). Check-in and check-out each hold one of
            // two in the radius (50%). Coachings reach 2 of 4 (50%).
            Assert.Equal(new[] { 100m, 50m, 50m, 50m }, new[] { aderencia.AderenciaAgenda, aderencia.AderenciaCheckIn, aderencia.AderenciaCheckOut, aderencia.AderenciaCoaching });

            // This call takes the supervisor id first and the company second, the reverse of the
            // other calls here.
            var media = canal.SelectCoachingMediaPromotor(sup.Id, e, null, null, null, hoje, hoje, 0).Data;
            var porPromotor = Grafico.PorCategoria(media.categories, Grafico.Serie(media, "Média"));
            Assert.Equal(new[] { 8m, 6m }, new[] { porPromotor[p1.Nome], porPromotor[p2.Nome] });
            // With p1 alone, only p1's name remains among the categories.
            Assert.Equal(new[] { p1.Nome }, canal.SelectCoachingMediaPromotor(sup.Id, e, p1s, null, null, hoje, hoje, 0).Data.categories);
        }
    }
}
