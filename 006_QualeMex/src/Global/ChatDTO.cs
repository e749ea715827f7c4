/*
 * Chat message record with lower camel case property names and no base class; data is a string
 * rather than a DateTime, and notificacao, status and tipo are plain ints.
 */
namespace QualeMex.Global
{
    public class ChatDTO
    {
        public string data { get; set; }
        public int idContato { get; set; }
        public int idEmpresa { get; set; }
        public int idLogado { get; set; }
        public string message { get; set; }
        public int notificacao { get; set; }
        public int status { get; set; }
        public int tipo { get; set; }
        public string urlImageContato { get; set; }
        public string urlImagemLogado { get; set; }
        public string usuarioContato { get; set; }
        public string usuarioLogado { get; set; }
    }
}
