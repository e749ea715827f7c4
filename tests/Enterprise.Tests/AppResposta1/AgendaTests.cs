/*
 * Stores agenda entries for today and tomorrow for one user. It then checks that SelectAgenda with
 * today's date returns only today's entry and that SelectDiasAgendaUsuario returns both entries,
 * today's first.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The user's agenda in the app: the agenda of one day and the days that have one
    /// (AgendaBusiness, AgendaRepositorio, SelectAgenda and SelectDiasAgendaUsuario).
    /// </summary>
    [Collection("Servidor")]
    public class AgendaTests
    {
        public AgendaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAAgendaDoDiaEOsDiasComAgenda()
        {
            var usuario = App.UsuarioComCargo(out _);
            var hoje = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = DateTime.Today, IdTipoFuncionalidade = 910 });
            var amanha = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = DateTime.Today.AddDays(1), IdTipoFuncionalidade = 910 });
            // This query string is shared by both calls. Only SelectAgenda adds the Data
            // parameter, written as yyyy-MM-dd.
            var id = "?IdUsuario=" + usuario.Id;

            var lida = Assert.Single(App.Lista("SelectAgenda" + id + "&Data=" + DateTime.Today.ToString("yyyy-MM-dd")));
            Assert.Equal(hoje.Id, (int)lida["Id"]);
            Assert.Equal(DateTime.Today, (DateTime)lida["DataReferencia"]);

            // Assert.Equal on sequences compares element by element, so today's row has to come
            // before tomorrow's.
            Assert.Equal(new[] { hoje.Id, amanha.Id }, App.Lista("SelectDiasAgendaUsuario" + id).Select(a => (int)a["Id"]));
        }
    }
}
