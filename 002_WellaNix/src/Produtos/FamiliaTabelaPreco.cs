/*
 * Associates a Familia with a price table by the text CodigoTabelaPreco, not through a TabelaPreco
 * foreign key.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FamiliaTabelaPreco : BaseEntidade
    {
        public int IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }

        public string CodigoTabelaPreco { get; set; }

    }
}
