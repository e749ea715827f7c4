// Stand-in for Google Calendar v3's EventDateTime data type: only the members the code sets.
namespace Google.Apis.Calendar.v3.Data
{
    public class EventDateTime
    {
        public virtual System.DateTime? DateTime { get; set; }

        /// <summary>
        /// Fuso horário, no formato da base IANA (por exemplo "America/Sao_Paulo").
        /// </summary>
        public virtual string TimeZone { get; set; }
    }
}
