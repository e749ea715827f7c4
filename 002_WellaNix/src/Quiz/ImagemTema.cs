/*
 * Holds one theme image as a URL string, classified by a required TipoImagemTema reference.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class ImagemTema : BaseEntidade
    {
        #region UrlImagem
        /// <summary>
        /// Stores the address as text only; no file is loaded or checked here.
        /// </summary>
        public string UrlImagem { get; set; }
        #endregion UrlImagem

        #region TipoImagemTema
        public int IdTipoImagemTema { get; set; }
        [ForeignKey("IdTipoImagemTema")]
        public virtual WellaNix.Quiz.TipoImagemTema TipoImagemTema { get; set; }
        #endregion TipoImagemTema
    }
}
