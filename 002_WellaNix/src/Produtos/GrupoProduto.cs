/*
 * Defines a named GrupoProduto owned by an Empresa and bound to a Bandeira; ProdutoGrupoProduto
 * links products into it.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class GrupoProduto : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// IdBandeira is a non-nullable int, so every group must reference a Bandeira.
        /// </summary>
        public int IdBandeira { get; set; }
        [ForeignKey("IdBandeira")]
        public virtual Bandeira Bandeira { get; set; }
    }
}
