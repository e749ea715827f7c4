/*
 * Holds one media file of a post, marked CampoApp and linked through IdFeed.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Feed
{
    public class FeedMidiaAppDTO : BaseDTO
    {
        [CampoApp()]
        public int IdFeed { get; set; }

        [CampoApp()]
        public string Arquivo { get; set; }
    }
}
