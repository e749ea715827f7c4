using QualeMex.Base;

namespace QualeMex.Clientes
{
    /// <summary>
    /// Social network addresses of a client.
    /// </summary>
    public class ClienteRedeSocialDTO : BaseDTO
    {
        public int IdCliente { get; set; }
        public string Facebook { get; set; }
        public string Instagram { get; set; }
        public string Linkedin { get; set; }
        public string TikTok { get; set; }
    }
}
