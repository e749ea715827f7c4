using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// FeedCliente row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class FeedCliente : BaseEntidade
    {
        public int IdFeed { get; set; }
        public int IdCliente { get; set; }
    }
}
