/*
 * Plans three store visits for one day, two for a Promotor and one for a Supervisor. It records a
 * visit on that day for the Promotor and one a day late for the Supervisor. It then checks the pie
 * chart and the per-cargo chart for that day. Cargo names are read from the database, so the
 * expectations do not depend on how the cargos were created.
 */
using System.Linq;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The app dashboard charts of ServiceWebGrafico over SOAP: the store visits planned for a day
    /// done and not done, and per cargo the share done, with each cargo's users one level down.
    /// </summary>
    [Collection("Servidor")]
    public class DashAppTests
    {
        public DashAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void VisitasDoDiaRealizadasPorCargoEUsuario()
        {
            var v = new Visitas();
            var ana = v.Usuario(EnumTipoCargo.Promotor);
            var bia = v.Usuario(EnumTipoCargo.Supervisor);
            var loja1 = v.Cliente();
            var loja2 = v.Cliente();
            var dia = Grafico.Hoje.AddDays(-2);
            v.Planejar(ana, loja1, dia);
            v.Planejar(ana, loja2, dia);
            v.Planejar(bia, loja1, dia);
            v.Visitar(ana, loja1, dia.AddHours(9), 30);
            // This visit is a day late, so it does not count for the planned day.
            v.Visitar(bia, loja1, dia.AddDays(1).AddHours(9), 30);
            var canal = Grafico.Canal();
            string Cargo(WellaNix.Usuarios.Usuario u) => Campo.Nome<WellaNix.Cargos.Cargo>(CargoDe(u));

            var pizza = canal.SelectDashAppPizza(v.Empresa.Id, dia, ana.Id);
            Assert.True(pizza.Sucesso, pizza.Mensagem);
            // Only the promotor's same-day visit counts; the other two plans are not done.
            Assert.Equal(new[] { "Realizadas=1", "Não Realizadas=2" }, pizza.Data.Select(p => p.name + "=" + p.y.ToString("0.##")));

            var cargos = canal.SelectDashAppPorCargo(v.Empresa.Id, dia, ana.Id);
            Assert.True(cargos.Sucesso, cargos.Mensagem);
            var esperado = new[] { Cargo(ana) + "=50", Cargo(bia) + "=0" }.OrderBy(n => n);
            Assert.Equal(esperado, cargos.Data.Select(p => p.drilldown + "=" + p.y.ToString("0.##")));
            // Each series is one cargo with its users, and the user percentages appear here with
            // two decimals.
            Assert.Equal(new[] { Cargo(ana) + ": " + ana.Nome + "=50.00", Cargo(bia) + ": " + bia.Nome + "=0.00" }.OrderBy(n => n),
                cargos.Data.First().series.Select(s => s.id + ": " + string.Join(",", s.data.Select(d => d.Item1 + "=" + d.Item2))));
        }

        /// <summary>
        /// Single throws unless the user has exactly one UsuarioCargo row.
        /// </summary>
        static int CargoDe(WellaNix.Usuarios.Usuario usuario)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<WellaNix.Usuarios.UsuarioCargo>().Single(c => c.IdUsuario == usuario.Id).IdCargo;
        }
    }
}
