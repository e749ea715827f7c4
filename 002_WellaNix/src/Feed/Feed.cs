/*
 * Entity for a company feed post with title, text, attached file, author user, optional company
 * and like and comment counts.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// A post of the company feed.
    /// </summary>
    public class Feed : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdUsuario { get; set; }
        public int? IdEmpresa { get; set; }
        public string Cliente { get; set; }
        /// <summary>
        /// Counts are stored ints, not derived here from FeedComentario rows.
        /// </summary>
        public int QtdeCurtidas { get; set; }
        public int QtdeComentarios { get; set; }
        public string Arquivo { get; set; }
        public string Titulo { get; set; }
    }
}
