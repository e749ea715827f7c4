/*
 * Holds one comment as it is nested in FeedAppDTO, with every property marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Feed
{
    public class FeedComentarioAppDTO : BaseDTO
    {
        [CampoApp()]
        public int Linha { get; set; }

        /// <summary>
        /// IdFeed ties the comment to its parent post's id.
        /// </summary>
        [CampoApp()]
        public int IdFeed { get; set; }

        [CampoApp()]
        public string ImagemUsuario { get; set; }

        [CampoApp()]
        public string Usuario { get; set; }

        [CampoApp()]
        public bool ComentarioUsuarioLogado { get; set; }

        [CampoApp()]
        public string Comentario { get; set; }
    }
}
