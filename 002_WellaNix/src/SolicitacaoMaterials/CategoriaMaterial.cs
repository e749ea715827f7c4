/*
 * A material category owned by a required Empresa, with a required Nome and Descricao and an
 * optional Codigo.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class CategoriaMaterial : BaseEntidade
    {
        /// <summary>
        /// Required rejects null and, during validation, empty or whitespace-only text; MaxLength
        /// caps Nome at 100 characters and sizes its column.
        /// </summary>
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        [Required]
        [MaxLength(1000)]
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }
    }
}
