/*
 * Holds one flat row that carries post, comment and media columns side by side. Its fields mirror
 * FeedAppDTO, FeedComentarioAppDTO and FeedMidiaAppDTO, and none of them is marked CampoApp.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Feed
{
    public class SelectFeedAppDTO : BaseDTO
    {
        public int Linha { get; set; }
        public int IdFeed { get; set; }
        public string Escola { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public bool Curtido { get; set; }
        public int QtdeCurtidas { get; set; }
        public string ImagemUsuario { get; set; }
        public string Usuario { get; set; }
        public bool ComentarioUsuarioLogado { get; set; }
        public int IdFeedComentario { get; set; }
        public int LinhaComentario { get; set; }
        public string Comentario { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a row with no comment still holds default(DateTime)
        /// unless it is set.
        /// </summary>
        public DateTime DataInclusaoComentario { get; set; }
        public int IdFeedMidia { get; set; }
        public string Arquivo { get; set; }
    }
}
