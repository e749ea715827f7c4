namespace QualeMex.Global
{
    /// <summary>
    /// Reply of the push-notification send (/fcm/send): message counts by outcome.
    /// </summary>
    public class RetornoNotificacaoAppDTO
    {
        public long multicast_id { get; set; }
        public int success { get; set; }
        public int failure { get; set; }
        public int canonical_ids { get; set; }
    }
}
