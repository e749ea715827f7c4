/*
 * Defines a Marca owned by an Empresa, with a required name, a description that may be empty, and
 * an optional code and image.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Marca : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(2000)]
        public string Descricao { get; set; }

        /// <summary>
        /// Varchar(MAX) removes the length cap on Imagem.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }
    }
}
