/*
 * Holds a feed post with its author, target ids, counters, and child lists of likes, comments and
 * media.
 */
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Usuarios;
using System.Collections.Generic;

namespace QualeMex.Feed
{
    public class FeedDTO : BaseDTO
    {
        public string Descricao { get; set; }

        public int IdUsuario { get; set; }

        public string Usuario { get; set; }

        /// <summary>
        /// IdCliente is an array, so one post can hold several ids, while IdEmpresa is a single
        /// nullable id.
        /// </summary>
        public int[] IdCliente { get; set; }

        public int? IdEmpresa { get; set; }

        public string Cliente { get; set; }

        /// <summary>
        /// The counts are stored separately from the lists, so nothing here keeps QtdeCurtidas
        /// equal to ListaFeedCurtida.Count or QtdeComentarios equal to ListaFeedComentario.Count.
        /// </summary>
        public int QtdeCurtidas { get; set; }

        public int QtdeComentarios { get; set; }

        public string Arquivo { get; set; }

        public string Titulo { get; set; }

        public virtual List<FeedCurtidaDTO> ListaFeedCurtida { get; set; }

        public virtual List<FeedComentarioDTO> ListaFeedComentario { get; set; }

        public virtual List<FeedMidiaDTO> ListaFeedMidia { get; set; }
    }
}
