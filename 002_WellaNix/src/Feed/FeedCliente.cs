using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// Links a feed post to a client.
    /// </summary>
    public class FeedCliente : BaseEntidade
    {
        public int IdFeed { get; set; }
        public int IdCliente { get; set; }
    }
}
