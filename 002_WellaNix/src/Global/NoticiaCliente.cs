/*
 * Join between Noticia and Cliente; both keys are non-nullable, so each row pairs one news item
 * with one client.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class NoticiaCliente : BaseEntidade
    {
        public int IdNoticia { get; set; }
        [ForeignKey("IdNoticia")]
        public virtual Noticia Noticia { get; set; }

        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
