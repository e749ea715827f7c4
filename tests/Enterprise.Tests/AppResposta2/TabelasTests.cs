/*
 * Each test calls an offline-table operation with one date and again with an empty or later date,
 * and compares which rows come back: rows included since the date are returned, and an empty Data
 * returns everything.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The tables the app keeps offline, read from a date on: the price per metre by postal code
    /// (SelectCEPValorMetro) and the domain values (SelectValor).
    /// </summary>
    [Collection("Servidor")]
    public class TabelasTests
    {
        public TabelasTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Yesterday in dd/MM/yyyy, the date format these operations take in the query string.
        /// </summary>
        static readonly string Ontem = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy");

        [Fact]
        public void OsValoresPorCepAlteradosDesdeAData()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            string novo = Cadastro.Unico("N"), antigo = Cadastro.Unico("A");
            Cadastro.Salvar(new CEPValorMetro { CEP = novo, ValorMetro = 12.5m });
            var velho = Cadastro.Salvar(new CEPValorMetro { CEP = antigo, ValorMetro = 3m });
            // Moving the inclusion date ten days back puts this row before Ontem.
            Campo.Alterar<CEPValorMetro>(velho.Id, c => c.DataInclusao = DateTime.Today.AddDays(-10));

            var lista = App.Lista("SelectCEPValorMetro?IdUsuario=" + usuario.Id + "&Data=" + Ontem);

            Assert.Equal(12.5m, (decimal)Assert.Single(lista, c => (string)c["CEP"] == novo)["ValorMetro"]);
            Assert.DoesNotContain(antigo, App.Campo(lista, "CEP"));
            // With Data empty the backdated row comes back as well.
            Assert.Contains(antigo, App.Campo(App.Lista("SelectCEPValorMetro?IdUsuario=" + usuario.Id + "&Data="), "CEP"));
        }

        [Fact]
        public void OsValoresDeDominioAlteradosDesdeAData()
        {
            // Reads a domain value already in the database, Id 901, for user 1.
            var coaching = Assert.Single(App.Lista("SelectValor?IdUsuario=1&Data="), v => (int)v["Id"] == 901);
            Assert.Equal(new[] { "Coaching", "900" }, new[] { (string)coaching["Nome"], (string)coaching["IdDominio"] });

            // With tomorrow's date that value is no longer returned, as nothing changed after it.
            Assert.DoesNotContain(App.Lista("SelectValor?IdUsuario=1&Data=" + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy")), v => (int)v["Id"] == 901);
        }
    }
}
