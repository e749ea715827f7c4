/*
 * Repository for FeedCurtida that adds nothing to its generic base.
 */
using WellaNix.Feed;
using BelreVik.Base;

namespace BelreVik.Feeds
{
    public class FeedCurtidaRepositorio : BaseRepositorio<FeedCurtida>
    {
    }
}
