/*
 * Holds a reply with a numeric code, message, route and an id_orcamento kept as a string.
 */
namespace QualeMex.Integracao.Cyvilia
{
    public class ResponsePedidoDTO
    {
        public int code { get; set; }
        public string message { get; set; }
        public string route { get; set; }
        public string id_orcamento { get; set; }

    }
}
