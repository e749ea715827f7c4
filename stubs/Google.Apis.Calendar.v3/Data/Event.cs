// Stand-in for Google Calendar v3's Event data type: only the members the code sets.
namespace Google.Apis.Calendar.v3.Data
{
    public class Event
    {
        /// <summary>
        /// Identificador do evento na agenda.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// Título do evento.
        /// </summary>
        public virtual string Summary { get; set; }

        public virtual EventDateTime Start { get; set; }

        public virtual EventDateTime End { get; set; }
    }
}
