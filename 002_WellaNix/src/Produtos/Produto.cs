/*
 * Defines a Produto owned by an Empresa and classified by a required SubCategoria, Marca and
 * TipoProduto, with an optional TipoUnidade and Familia. Prices, taxes and groups attach to it
 * through ProdutoPreco, ProdutoImposto and ProdutoGrupoProduto.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Produto : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        /// <summary>
        /// Unlike Nome, Descricao has no Required attribute, so null is accepted.
        /// </summary>
        [MaxLength(2000)]
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdTipoProduto { get; set; }
        [ForeignKey("IdTipoProduto")]
        public virtual Valor TipoProduto { get; set; }

        public int IdSubCategoria { get; set; }
        [ForeignKey("IdSubCategoria")]
        public virtual SubCategoria SubCategoria { get; set; }

        public int IdMarca { get; set; }
        [ForeignKey("IdMarca")]
        public virtual Marca Marca { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }

        [MaxLength(100)]
        public string CodigoBarra { get; set; }

        public decimal Peso { get; set; }

        public int? IdTipoUnidade { get; set; }
        [ForeignKey("IdTipoUnidade")]
        public virtual Valor TipoUnidade { get; set; }

        /// <summary>
        /// Familia is optional here and is stored independently of any Familia reachable through
        /// SubCategoria and Categoria.
        /// </summary>
        public int? IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }
    }
}
