// Part of the Google Calendar v3 stand-in: the store that takes the place of Google's calendar
// server. Events are kept in memory for the life of the process, keyed by calendar id and event id,
// and the errors a calendar server gives (an id already taken, an event not found) are raised as
// GoogleApiException with the matching HTTP status.
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Net;

namespace Google.Apis.Calendar.v3
{
    internal static class AgendaLocal
    {
        private static readonly Dictionary<string, Dictionary<string, Event>> EventosPorAgenda = new Dictionary<string, Dictionary<string, Event>>(StringComparer.OrdinalIgnoreCase);

        public static Event Incluir(string calendarId, Event evento)
        {
            Validar(calendarId, evento);
            lock (EventosPorAgenda)
            {
                // Any unknown calendar id gets an empty calendar here, so an insert always finds a
                // calendar, whereas Google's server answers 404 for a calendar that doesn't exist.
                var eventos = Agenda(calendarId, true);
                if (string.IsNullOrEmpty(evento.Id))
                    evento.Id = Guid.NewGuid().ToString("N");
                if (eventos.ContainsKey(evento.Id))
                    throw Erro(HttpStatusCode.Conflict, "The requested identifier already exists.");
                // The caller's own Event is stored, given its Id and returned. Google's client
                // instead returns a new Event read from the server's reply.
                eventos[evento.Id] = evento;
                return evento;
            }
        }

        public static Event Atualizar(string calendarId, string eventId, Event evento)
        {
            Validar(calendarId, evento);
            lock (EventosPorAgenda)
            {
                var eventos = Agenda(calendarId, false);
                if (string.IsNullOrEmpty(eventId) || eventos == null || !eventos.ContainsKey(eventId))
                    throw Erro(HttpStatusCode.NotFound, "Not Found");
                evento.Id = eventId;
                eventos[eventId] = evento;
                return evento;
            }
        }

        public static void Excluir(string calendarId, string eventId)
        {
            if (string.IsNullOrEmpty(calendarId))
                throw Erro(HttpStatusCode.BadRequest, "Missing calendar id.");
            lock (EventosPorAgenda)
            {
                var eventos = Agenda(calendarId, false);
                if (string.IsNullOrEmpty(eventId) || eventos == null || !eventos.Remove(eventId))
                    throw Erro(HttpStatusCode.NotFound, "Not Found");
            }
        }

        private static void Validar(string calendarId, Event evento)
        {
            if (string.IsNullOrEmpty(calendarId))
                throw Erro(HttpStatusCode.BadRequest, "Missing calendar id.");
            if (evento == null)
                throw new ArgumentNullException(nameof(evento));
        }

        private static Dictionary<string, Event> Agenda(string calendarId, bool criar)
        {
            Dictionary<string, Event> eventos;
            if (!EventosPorAgenda.TryGetValue(calendarId, out eventos) && criar)
            {
                eventos = new Dictionary<string, Event>(StringComparer.Ordinal);
                EventosPorAgenda[calendarId] = eventos;
            }
            return eventos;
        }

        private static GoogleApiException Erro(HttpStatusCode status, string mensagem)
        {
            return new GoogleApiException("calendar", mensagem) { HttpStatusCode = status };
        }
    }
}
