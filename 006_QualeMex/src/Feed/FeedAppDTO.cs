/*
 * Shapes one feed post with every property marked CampoApp. Comments and media are nested as the
 * App variants (FeedComentarioAppDTO, FeedMidiaAppDTO), not as FeedComentarioDTO or FeedMidiaDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Feed
{
    public class FeedAppDTO : BaseDTO
    {
        [CampoApp()]
        public int Linha { get; set; }

        [CampoApp()]
        public string Titulo { get; set; }

        [CampoApp()]
        public string Escola { get; set; }

        [CampoApp()]
        public string Descricao { get; set; }

        [CampoApp()]
        public bool Curtido { get; set; }

        [CampoApp()]
        public int QtdeCurtidas { get; set; }

        /// <summary>
        /// Neither list is initialised, so both are null until filled.
        /// </summary>
        [CampoApp()]
        public virtual List<FeedComentarioAppDTO> ListaComentarios { get; set; }

        [CampoApp()]
        public virtual List<FeedMidiaAppDTO> ListaMidias { get; set; }
    }
}
