/*
 * Defines a named DivulgacaoProduto entry scoped to one Empresa through the required IdEmpresa
 * key.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class DivulgacaoProduto : BaseEntidade
    {
        /// <summary>
        /// Nome has no Required or MaxLength attribute, unlike Produto.Nome.
        /// </summary>
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
