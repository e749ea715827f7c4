/*
 * Named entity that must belong to one Liga through the required IdLiga key.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Clube : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdLiga { get; set; }

        [ForeignKey("IdLiga")]
        public virtual Liga Liga { get; set; }
    }
}
