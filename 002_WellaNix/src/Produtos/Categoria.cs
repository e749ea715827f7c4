/*
 * Defines a product Categoria owned by an Empresa and optionally placed under a Familia.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Categoria : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets Descricao be an empty string while still rejecting null; Nome
        /// above rejects both.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [MaxLength(1000)]
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }
    }
}
