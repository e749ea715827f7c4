/*
 * Pairs a noticia id with a user id on BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class NoticiaLikeDTO : BaseDTO
    {
        public int IdNoticia { get; set; }
        public int IdUsuario { get; set; }
    }
}
