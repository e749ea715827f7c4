/*
 * Entity holding one like: the feed id, optional student and guardian ids, and a name and image.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// A like on a feed post.
    /// </summary>
    public class FeedCurtida : BaseEntidade
    {
        public int IdFeed { get; set; }
        /// <summary>
        /// Both person ids are nullable; nothing here requires either one to be set.
        /// </summary>
        public int? IdAluno { get; set; }
        public int? IdResponsavel { get; set; }
        public string Nome { get; set; }
        public string Imagem { get; set; }
    }
}
