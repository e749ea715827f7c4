/*
 * Same shape as NoticiaLikeDTO: a noticia id and a user id on BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class NoticiaVisualizacaoDTO : BaseDTO
    {
        public int IdNoticia { get; set; }
        public int IdUsuario { get; set; }
    }
}
