namespace QualeMex.Global
{
    /// <summary>
    /// Push notification request: target token and payload.
    /// </summary>
    public class NotificacaoAppDTO
    {
        public NotificacaoBodyDTO data { get; set; }
        public string to { get; set; }
    }
}
