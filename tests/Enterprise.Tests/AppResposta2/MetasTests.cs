/*
 * Checks the month's goal reports against one promoter's goals and visits saved today. The
 * promoter, who reports to a supervisor, has goals of 2 coachings and 3 surveys this month and an
 * older goal of 9 surveys from last month. The promoter makes surveys at two stores and a coaching
 * at the first store. Each expected string is worked out from these counts.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The month's goals in the app against the evaluations made: per indicator at a store
    /// (SelectRelatorioMetaIndicador, and at an evaluation's store SelectRelatorioMetaIndicadorSintetico),
    /// the share reached (SelectCalculoMeta with its summary per type, SelectCalculoMetaSintetico) and
    /// per user, for the user and the user's team (SelectMetaIndicadorSinteticoUsuario,
    /// SelectMetaIndicadorSinteticoHierarquiaUsuario).
    /// </summary>
    [Collection("Servidor")]
    public class MetasTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public MetasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsMetasDoMesContraAsAvaliacoesFeitas()
        {
            var v = new Visitas();
            var supervisor = v.Usuario();
            var promotor = v.Usuario(EnumTipoCargo.Promotor, supervisor);
            var hoje = DateTime.Today;
            foreach (var meta in new[] { (EnumTipoMeta.Coaching, 2), (EnumTipoMeta.Pesquisa, 3) })
                Cadastro.Salvar(new Meta { IdUsuario = promotor.Id, IdEmpresa = v.Empresa.Id, IdTipoMeta = (int)meta.Item1, ValorMeta = meta.Item2, DataReferencia = hoje });
            // Last month's goal of 9 must be ignored. Every figure below uses 3 surveys as the
            // goal.
            Cadastro.Salvar(new Meta { IdUsuario = promotor.Id, IdEmpresa = v.Empresa.Id, IdTipoMeta = (int)EnumTipoMeta.Pesquisa, ValorMeta = 9, DataReferencia = hoje.AddMonths(-1) });
            var lojaA = v.Cliente();
            var lojaB = v.Cliente();
            v.Visitar(promotor, lojaA, hoje, 10);
            var pesquisaB = v.Visitar(promotor, lojaB, hoje, 10);
            v.Visitar(promotor, lojaA, hoje, 10, Visitas.Coaching);
            string u = "IdUsuario=" + promotor.Id;
            // Flattens each indicator's values into "TipoIndicador Categoria Meta Real Gap"
            // strings so that a whole report can be compared in one assertion.
            Func<Newtonsoft.Json.Linq.JToken[], string[]> valores = lista => lista.SelectMany(t => t["ListaRelatorioMetaIndicadorValores"].Select(x => t["TipoIndicador"] + " " + x["Categoria"] + " " + x["Meta"] + " " + x["Real"] + " " + x["Gap"])).ToArray();

            // At store A there is 1 coaching and 1 survey. Gap is the goal minus the real count: 2
            // − 1 = 1 for coaching and 3 − 1 = 2 for surveys.
            Assert.Equal(new[] { "Coaching Coaching 2 1 1", "Pesquisa Pesquisa 3 1 2" }, valores(App.Lista("SelectRelatorioMetaIndicador?" + u + "&IdCliente=" + lojaA.Id)));
            // The evaluation's store is B, which has no coaching (gap 2 − 0 = 2) and one survey
            // (gap 3 − 1 = 2). The goals are the user's, so they are the same at every store.
            Assert.Equal(new[] { "Coaching Coaching 2 0 2", "Pesquisa Pesquisa 3 1 2" }, valores(App.Lista("SelectRelatorioMetaIndicadorSintetico?" + u + "&IdAvaliacao=" + pesquisaB.IdAvaliacao)));

            var calculo = App.Lista("SelectCalculoMeta?" + u);
            // Across all stores there is 1 of 2 coachings, which gives 50.00, and 2 of 3 surveys,
            // which gives 66.67.
            Assert.Equal(new[] { "Coaching 2 1 50.00", "Pesquisa 3 2 66.67" }, calculo.SelectMany(t => t["ListaRelatorioCalculoMetaDetalhe"].Select(x => x["Categoria"] + " " + x["Meta"] + " " + x["Real"] + " " + x["CalculoMeta"])));
            // The expected weights 40.00 and 60.00 match each goal's share of the 5 in total: 2 /
            // 5 and 3 / 5.
            var sintetico = new[] { "Coaching 1 50.00 40.00", "Pesquisa 2 66.67 60.00" };
            Assert.Equal(sintetico, calculo[0]["ListaCalculoMetaSintetico"].Select(x => x["TipoIndicador"] + " " + x["Total"] + " " + x["Real"] + " " + x["Peso"]));
            // The standalone summary must equal the summary carried inside the first
            // SelectCalculoMeta row.
            Assert.Equal(sintetico, App.Lista("SelectCalculoMetaSintetico?" + u).Select(x => x["TipoIndicador"] + " " + x["Total"] + " " + x["Real"] + " " + x["Peso"]));

            // The user's own view and the supervisor's team view are both expected to give the
            // same single promoter row.
            foreach (var caminho in new[] { "SelectMetaIndicadorSinteticoUsuario?" + u, "SelectMetaIndicadorSinteticoHierarquiaUsuario?IdUsuario=" + supervisor.Id + "&IdEmpresa=" + v.Empresa.Id })
            {
                var usuario = Assert.Single(App.Lista(caminho));
                // Neither goal is reached, so CumpriuMeta is False.
                Assert.Equal(new[] { promotor.Id.ToString(), "False", ((int)EnumTipoCargo.Promotor).ToString() }, new[] { "IdUsuario", "CumpriuMeta", "IdTipoCargo" }.Select(c => (string)usuario[c]));
                // Valor is written as the real count over the goal: 1/2 for coaching and 2/3 for
                // surveys.
                Assert.Equal(new[] { "Coaching 1/2", "Pesquisa 2/3" }, usuario["ListaMetaIndicadorSinteticoUsuarioDetalhadoDTO"].Select(x => x["Indicador"] + " " + x["Valor"]));
            }
        }
    }
}
