/*
 * Saves a client, an agenda three days ahead, the user–client link and one visit on that agenda.
 * It then calls InsertAgendaIntegracaoGoogle over SOAP and reads the created event straight out of
 * the calendar library's in-process store by reflection. The event is looked up with the user's
 * e-mail as calendar id and the visit id as event id, so both keys are checked along with summary,
 * start and time zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BririRex.Web.Usuario;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.EmailModelos
{
    /// <summary>
    /// A client visit on a user's agenda goes to the Google calendar of the user's e-mail
    /// (GoogleAgendaBusiness, with the service-account file the settings name), here the calendar
    /// stand-in, which keeps the events in this process.
    /// </summary>
    [Collection("Servidor")]
    public class GoogleAgendaTests
    {
        public GoogleAgendaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Reads the private static EventosPorAgenda of AgendaLocal, a map from calendar id to
        /// events keyed by event id. A missing calendar or event makes this throw, which fails the
        /// test.
        /// </summary>
        static Event Evento(string agenda, string id)
        {
            var agendas = (IDictionary)typeof(CalendarService).Assembly.GetType("Google.Apis.Calendar.v3.AgendaLocal")
                .GetField("EventosPorAgenda", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return ((Dictionary<string, Event>)agendas[agenda])[id];
        }

        [Fact]
        public void AVisitaDaAgendaVaiParaOCalendarioDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = CaixaDeEmail.UsuarioComEmail(empresa);
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var dia = DateTime.Today.AddDays(3);
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = 902 });
            var usuarioCliente = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            var visita = Cadastro.Salvar(new UsuarioClienteAgenda { IdAgenda = agenda.Id, IdUsuarioCliente = usuarioCliente.Id, OrdemVisita = 1, IdTipoAgendaRoteiro = 8800 });

            var retorno = Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc").InsertAgendaIntegracaoGoogle(usuario.Id, cliente.Id, dia);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            // The service reports the id of the visit it sent, which is also the event's id.
            Assert.Equal(visita.Id, retorno.Data);
            var evento = Evento(usuario.Email, visita.Id.ToString());
            Assert.Equal(cliente.Nome, evento.Summary);
            // The event starts at 08:00 on the agenda day, in the São Paulo zone.
            Assert.Equal(dia.AddHours(8), evento.Start.DateTime);
            Assert.Equal("America/Sao_Paulo", evento.Start.TimeZone);
        }
    }
}
