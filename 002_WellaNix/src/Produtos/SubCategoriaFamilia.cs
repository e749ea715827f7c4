/*
 * Pairs a SubCategoria with a Familia as a join row, separate from the Categoria-level links in
 * CategoriaFamilia.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SubCategoriaFamilia : BaseEntidade
    {
        public int IdSubCategoria { get; set; }
        [ForeignKey("IdSubCategoria")]
        public virtual SubCategoria SubCategoria { get; set; }

        public int IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }
    }
}
