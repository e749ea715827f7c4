/*
 * Checks the app's mood endpoints and the notification history for a new user in a new company.
 * The mood test saves one mood dated yesterday. It then checks that today is still unanswered,
 * saves today's mood and reads both moods back. The notification test saves three notifications
 * for the user and one for another user, and then reads them in pages using an offset.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The user's mood in the app: whether it was told today, with the moods to choose from
    /// (SelectHumor), and the moods told before (SelectHumorHistorico); and the notifications
    /// received, page by page (SelectNotificacaoHistorico).
    /// </summary>
    [Collection("Servidor")]
    public class HumorTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public HumorTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OHumorDeHojeEOHistorico()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1215 });
            // Each saved mood gets a new GUID, so the two moods saved here never share one.
            Func<int, string, Humor> humor = (tipo, observacao) => Cadastro.Salvar(new Humor { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdTipoHumor = tipo, Observacao = observacao, IdJsonRetorno = json.Id, GUID = Guid.NewGuid().ToString() });
            var ontem = humor(6804, "Cansado");
            // The mood's inclusion date is moved to yesterday at 18:00, so it does not count as
            // told today.
            Campo.Alterar<Humor>(ontem.Id, h => h.DataInclusao = DateTime.Today.AddDays(-1).AddHours(18));

            var antes = App.Dados("SelectHumor?IdUsuario=" + usuario.Id);
            // Only yesterday's mood exists at this point, so Respodido must be false.
            Assert.False((bool)antes["Respodido"]);
            Assert.Equal("Feliz", (string)antes["ListaHumor"][0]["Nome"]);
            // The list of moods to choose from is expected to have 11 entries, with "Feliz" first.
            Assert.Equal(11, antes["ListaHumor"].Count());
            humor(6800, "Bom dia");
            // A mood saved now falls on today, which turns Respodido to true.
            Assert.True((bool)App.Dados("SelectHumor?IdUsuario=" + usuario.Id)["Respodido"]);

            var historico = App.Lista("SelectHumorHistorico?IdUsuario=" + usuario.Id);
            // The history lists today's mood before yesterday's mood. Each mood is shown by its
            // type's name followed by its note.
            Assert.Equal(new[] { "Feliz Bom dia", "Triste Cansado" }, historico.Select(h => h["TipoHumor"] + " " + h["Observacao"]));
            // Yesterday's row gives the date and the time that were set above, 18:00, together
            // with its mood type id.
            Assert.Equal(new[] { usuario.Nome, DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy"), "18:00", "6804" }, new[] { "Usuario", "Data", "Hora", "IdTipoHumor" }.Select(c => (string)historico[1][c]));
        }

        [Fact]
        public void AsNotificacoesDoUsuarioAPartirDoRegistro()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
            foreach (var titulo in new[] { "Primeira", "Segunda", "Terceira" })
                Cadastro.Salvar(new Notificacao { Titulo = titulo, Mensagem = "M " + titulo, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdJsonRetorno = json.Id, IdTipoFuncionalidade = 923, IdTipoCorpoNotificacao = 7000 });
            // This notification belongs to another user in the same company and must be left out.
            Cadastro.Salvar(new Notificacao { Titulo = "De outro", IdUsuario = Cadastro.Usuario(empresa, "s").Id, IdEmpresa = empresa.Id, IdJsonRetorno = json.Id, IdTipoFuncionalidade = 923, IdTipoCorpoNotificacao = 7000 });

            var todas = App.Lista("SelectNotificacaoHistorico?IdUsuario=" + usuario.Id + "&ProximoRegistro=0");
            // The user's three notifications come back newest first, and the other user's
            // notification is absent.
            Assert.Equal(new[] { "Terceira", "Segunda", "Primeira" }, App.Campo(todas, "Titulo"));
            Assert.Equal("M Terceira", (string)todas[0]["Mensagem"]);
            // ProximoRegistro acts as an offset: skipping 2 of the 3 newest-first rows leaves only
            // the oldest, "Primeira".
            Assert.Equal(new[] { "Primeira" }, App.Campo(App.Lista("SelectNotificacaoHistorico?IdUsuario=" + usuario.Id + "&ProximoRegistro=2"), "Titulo"));
        }
    }
}
