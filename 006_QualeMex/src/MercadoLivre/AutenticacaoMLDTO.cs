/*
 * Matches the OAuth 2.0 token response fields, with a user id added. The expires_in value counts
 * seconds.
 */
namespace QualeMex.MercadoLivre
{
    public class AutenticacaoMLDTO
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string scope { get; set; }
        public int user_id { get; set; }
        public string refresh_token { get; set; }
    }
}
