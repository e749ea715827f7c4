using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// A media file attached to a feed post.
    /// </summary>
    public class FeedMidia : BaseEntidade
    {
        public int IdFeed { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string Guid { get; set; }
        public string Arquivo { get; set; }
    }
}
