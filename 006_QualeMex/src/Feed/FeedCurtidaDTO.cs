/*
 * Records one like on a feed post, with nullable author ids plus the liker's name and image.
 */
using QualeMex.Base;
using QualeMex.Usuarios;

namespace QualeMex.Feed
{
    public class FeedCurtidaDTO : BaseDTO
    {
        public int IdFeed { get; set; }

        public int? IdAluno { get; set; }

        public int? IdResponsavel { get; set; }
        
        public string Nome { get; set; }

        public string Imagem { get; set; }
    }
}
