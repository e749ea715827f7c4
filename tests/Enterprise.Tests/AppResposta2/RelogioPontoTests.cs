/*
 * Saves three punches for one user, two today in reverse hour order and one yesterday, then reads
 * SelectRelogioPonto and checks that every punch type carries the same list of today's punches,
 * sorted by hour.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.RelogioPontos;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>The time clock in the app (SelectRelogioPonto): each punch kind with the user's punches of today.</summary>
    [Collection("Servidor")]
    public class RelogioPontoTests
    {
        public RelogioPontoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsTiposDeBatidaComAsBatidasDeHoje()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            Func<DateTime, string, int, RelogioPonto> bater = (dia, hora, tipo) => Cadastro.Salvar(new RelogioPonto { GUID = Guid.NewGuid().ToString(), Data = dia.ToString("yyyyMMdd"), Hora = hora, IdTipoBatidaPonto = tipo, IdUsuario = usuario.Id, IdEmpresa = empresa.Id });
            bater(DateTime.Today, "12:00", 9302);
            bater(DateTime.Today, "08:00", 9300);
            // Yesterday's punch must be left out of every list.
            bater(DateTime.Today.AddDays(-1), "08:00", 9300);

            var tipos = App.Lista("SelectRelogioPonto?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id);

            Assert.Equal(new[] { "Entrada", "Saida", "InicioIntervalo", "VoltaIntervalo", "InicioHorasExtras", "TerminoHorasExtras" }, App.Campo(tipos, "TipoBatidaPonto"));
            // Each of the six types holds both punches, not only its own; the 12:00 punch was
            // saved first yet comes second, so the list is ordered by hour.
            Assert.All(tipos, t => Assert.Equal(new[] { "08:00 Entrada", "12:00 InicioIntervalo" }, t["ListaRetornoRelogioPontoApp"].Select(b => b["Hora"] + " " + b["TipoBatidaPonto"])));
            Assert.Equal(new[] { usuario.Nome, DateTime.Today.ToString("dd/MM/yyyy") }, new[] { (string)tipos[0]["ListaRetornoRelogioPontoApp"][0]["Nome"], (string)tipos[0]["ListaRetornoRelogioPontoApp"][0]["DataPonto"] });
        }
    }
}
