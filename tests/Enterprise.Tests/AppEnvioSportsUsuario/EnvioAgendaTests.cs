/*
 * Sends the same agenda request for one client and day twice through the app's JSON service, then
 * reads the database to prove that the first call made one agenda, one visit and one location-type
 * row, and that the second was refused by its message. The request is built once and reused, so
 * both calls carry the same user, client, day and location type.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The app puts a client on its user's agenda through ServiceAppEnvio (ProcessoAgendaUsuarioBusiness,
    /// then the Google calendar): the day's agenda, the client's visit with its location type, and a
    /// second request for the same client and day answered without a second visit.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioAgendaTests
    {
        public EnvioAgendaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ClienteEntraNaAgendaDoDiaUmaVezSo()
        {
            var empresa = Cadastro.Empresa();
            // App.Mudar writes the e-mail both to the saved row and to the returned object, so the
            // user has an address of its own before the request.
            var usuario = App.Mudar(Cadastro.Usuario(empresa, "x"), u => u.Email = Cadastro.Unico("u") + "@exemplo.com");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            // This is midnight five days ahead, sent as "yyyy-MM-dd" text, so the saved
            // DataReferencia must come back with no time part to equal dia.
            var dia = DateTime.Today.AddDays(5);
            var pedido = new { IdUsuario = usuario.Id, IdCliente = cliente.Id, DataReferencia = dia.ToString("yyyy-MM-dd"), IdTipoLocalizacaoAgenda = 3303 };

            var incluida = App.Post("ServiceAppEnvio.svc/InsertAgendaUsuario", pedido);
            var repetida = App.Post("ServiceAppEnvio.svc/InsertAgendaUsuario", pedido);

            Assert.True((bool)incluida["Sucesso"], (string)incluida["Mensagem"]);
            Assert.Equal("Agenda incluída com sucesso!", (string)incluida["Mensagem"]);
            Assert.Equal("O Cliente selecionado já foi incluído para este dia!", (string)repetida["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // Single fails if the repeated request made a second agenda for the user.
                var agenda = contexto.Agendas.Single(a => a.IdUsuario == usuario.Id);
                Assert.Equal(dia, agenda.DataReferencia);
                Assert.Equal(902, agenda.IdTipoFuncionalidade);
                var visita = contexto.UsuarioClienteAgendas.Single(v => v.IdAgenda == agenda.Id);
                // The visit points at a user-client link rather than at the client, so the client
                // is reached through UsuarioClientes.
                Assert.Equal(cliente.Id, contexto.UsuarioClientes.Find(visita.IdUsuarioCliente).IdCliente);
                Assert.Equal(8800, visita.IdTipoAgendaRoteiro);
                Assert.Equal(3303, contexto.AgendaTipo.Single(t => t.IdUsuarioClienteAgenda == visita.Id).IdTipoLocalizacaoAgenda);
            }
        }
    }
}
