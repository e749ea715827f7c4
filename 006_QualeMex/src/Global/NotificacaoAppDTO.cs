namespace QualeMex.Global
{
    public class NotificacaoAppDTO
    {
        public NotificacaoBodyDTO data { get; set; }
        public string to { get; set; }
    }
}
