// Stand-in for the "events" resource of Google's Calendar v3 client: Insert, Update and Delete
// build requests whose Execute() works on the in-process store (AgendaLocal), sending nothing.
using Google.Apis.Calendar.v3.Data;

namespace Google.Apis.Calendar.v3
{
    public class EventsResource
    {
        private readonly CalendarService service;

        public EventsResource(CalendarService service)
        {
            this.service = service;
        }

        /// <summary>
        /// Inclui o evento na agenda.
        /// </summary>
        public virtual InsertRequest Insert(Event body, string calendarId)
        {
            return new InsertRequest(service, body, calendarId);
        }

        /// <summary>
        /// Substitui o evento eventId da agenda.
        /// </summary>
        public virtual UpdateRequest Update(Event body, string calendarId, string eventId)
        {
            return new UpdateRequest(service, body, calendarId, eventId);
        }

        /// <summary>
        /// Exclui o evento eventId da agenda.
        /// </summary>
        public virtual DeleteRequest Delete(string calendarId, string eventId)
        {
            return new DeleteRequest(service, calendarId, eventId);
        }

        public class InsertRequest
        {
            public InsertRequest(CalendarService service, Event body, string calendarId)
            {
                Service = service;
                Body = body;
                CalendarId = calendarId;
            }

            public CalendarService Service { get; }

            public Event Body { get; set; }

            public virtual string CalendarId { get; }

            public Event Execute()
            {
                return AgendaLocal.Incluir(CalendarId, Body);
            }
        }

        public class UpdateRequest
        {
            public UpdateRequest(CalendarService service, Event body, string calendarId, string eventId)
            {
                Service = service;
                Body = body;
                CalendarId = calendarId;
                EventId = eventId;
            }

            public CalendarService Service { get; }

            public Event Body { get; set; }

            public virtual string CalendarId { get; }

            public virtual string EventId { get; }

            public Event Execute()
            {
                return AgendaLocal.Atualizar(CalendarId, EventId, Body);
            }
        }

        public class DeleteRequest
        {
            public DeleteRequest(CalendarService service, string calendarId, string eventId)
            {
                Service = service;
                CalendarId = calendarId;
                EventId = eventId;
            }

            public CalendarService Service { get; }

            public virtual string CalendarId { get; }

            public virtual string EventId { get; }

            /// <summary>
            /// Exclui o evento; a resposta é vazia.
            /// </summary>
            public string Execute()
            {
                AgendaLocal.Excluir(CalendarId, EventId);
                return string.Empty;
            }
        }
    }
}
