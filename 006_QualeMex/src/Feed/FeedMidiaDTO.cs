/*
 * Holds a media file of a post together with its user id, company id and a Guid string.
 */
using QualeMex.Base;

namespace QualeMex.Feed
{
    public class FeedMidiaDTO : BaseDTO
    {
        public int IdFeed { get; set; }

        public int IdUsuario { get; set; }

        public int IdEmpresa { get; set; }

        public string Guid { get; set; }
        
        public string Arquivo { get; set; }
    }
}
