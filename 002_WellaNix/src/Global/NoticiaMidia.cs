/*
 * Join between Noticia and Midia that lets one news item carry several media besides its own
 * IdMidia; both keys are required.
 */
using WellaNix.Base;
using WellaNix.Treinamento;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class NoticiaMidia : BaseEntidade
    {
        public int IdNoticia { get; set; }
        [ForeignKey("IdNoticia")]
        public virtual Noticia Noticia { get; set; }

        public int IdMidia { get; set; }
        [ForeignKey("IdMidia")]
        public virtual Midia Midia { get; set; }
    }
}
