/*
 * Holds one comment on a feed post, with the author's name and image kept next to the text.
 */
using QualeMex.Base;
using QualeMex.Usuarios;

namespace QualeMex.Feed
{
    public class FeedComentarioDTO : BaseDTO
    {
        public int IdFeed { get; set; }

        /// <summary>
        /// Both author ids are nullable, and nothing here requires exactly one of them to be set.
        /// </summary>
        public int? IdAluno { get; set; }

        public int? IdResponsavel { get; set; }

        public string Imagem { get; set; }

        public string Nome { get; set; }
        
        public string Comentario { get; set; }
    }
}
