/*
 * A material owned by a required Empresa and optionally placed in a CategoriaMaterial through the
 * nullable IdCategoriaMaterial. MaterialPreco and MaterialBandeira rows point back to it through
 * IdMaterial.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Material : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        [MaxLength(2000)]
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Imagem is Varchar(MAX), so it has no length limit, unlike the 100 and 2000 character
        /// caps on the other text fields.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }

        public int? IdCategoriaMaterial { get; set; }

        [ForeignKey("IdCategoriaMaterial")]
        public virtual CategoriaMaterial CategoriaMaterial { get; set; }

        [MaxLength(100)]
        public string CA { get; set; }

    }
}
