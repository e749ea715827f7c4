/*
 * Defines a Familia owned by an Empresa; Categoria, Produto, SubCategoriaFamilia and
 * FamiliaTabelaPreco point back to it.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Familia : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Codigo is optional and capped at 100 characters.
        /// </summary>
        [MaxLength(100)]
        public string Codigo { get; set; }
    }
}
