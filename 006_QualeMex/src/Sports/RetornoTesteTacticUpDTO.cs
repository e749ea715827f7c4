/*
 * Holds a returned test event as snake_case string fields: algorithm, event type and time, test
 * code and status.
 */
namespace QualeMex.Sports
{
    public class RetornoTesteTacticUpDTO
    {
        public string algorithm { get; set; }
        public string event_type { get; set; }
        public string event_time { get; set; }
        public string test_code { get; set; }
        public string test_status { get; set; }
    }
}
