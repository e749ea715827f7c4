/*
 * Joins a Categoria to a Familia as a separate row, so one Categoria can be paired with several
 * Familia entries.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class CategoriaFamilia : BaseEntidade
    {
        public int IdCategoria { get; set; }
        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }

        public int IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }
    }
}
