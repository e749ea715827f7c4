/*
 * View record pairing a Noticia with a Usuario; both keys are non-nullable, so each row names both
 * sides.
 */
using WellaNix.Base;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class NoticiaVisualizacao : BaseEntidade
    {
        public int IdNoticia { get; set; }
        [ForeignKey("IdNoticia")]
        public virtual Noticia Noticia { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
    }
}
