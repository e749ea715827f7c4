/*
 * Holds the payload of a push notification. Every field, the ids included, is a string, so numeric
 * ids must be turned into text when the payload is filled. The type has no BaseDTO base and no
 * attributes.
 */
namespace QualeMex.Global
{
    /// <summary>
    /// Payload of a push notification.
    /// </summary>
    public class NotificacaoBodyDTO
    {
        public string IdArea { get; set; }
        public string IdTipoAlerta { get; set; }
        public string IdTipoNotificacao { get; set; }
        public string IdUsuario { get; set; }
        public string ImageUsuario { get; set; }
        public string Json { get; set; }
        public string Messagem { get; set; }
        public string NomeUsuario { get; set; }
        public string Objeto { get; set; }
        public string Titulo { get; set; }
        public string TokenUsuario { get; set; }
    }
}
