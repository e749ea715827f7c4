// Stand-in for Google's Calendar v3 client service. Google's calendar server and its sign-in can't
// be reached from here, so nothing is sent anywhere: the events live in this process, in
// AgendaLocal, keyed by calendar id and event id. Built on the served Google.Apis BaseClientService.
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : BaseClientService
    {
        public CalendarService(BaseClientService.Initializer initializer)
            : base(initializer)
        {
            Events = new EventsResource(this);
        }

        /// <summary>
        /// Os eventos das agendas.
        /// </summary>
        public virtual EventsResource Events { get; }

        public override string Name => "calendar";

        public override string BaseUri => "http://localhost/calendar/v3/";

        public override string BasePath => "calendar/v3/";

        public override System.Collections.Generic.IList<string> Features => new string[0];

        /// <summary>
        /// Os escopos de acesso que as credenciais pedem.
        /// </summary>
        public class Scope
        {
            /// <summary>
            /// Leitura e escrita nas agendas.
            /// </summary>
            public static string Calendar = "https://www.googleapis.com/auth/calendar";
        }
    }
}
