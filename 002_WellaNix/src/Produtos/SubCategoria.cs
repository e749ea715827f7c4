/*
 * Defines a SubCategoria under a required Categoria, with a Generica flag and an optional code;
 * Produto requires one.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SubCategoria : BaseEntidade
    {
        /// <summary>
        /// Nome and Descricao carry no Required or length attributes.
        /// </summary>
        public string Nome { get; set; }
        public string Descricao { get; set; }

        public int IdCategoria { get; set; }
        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }

        public bool Generica { get; set; }

        [MaxLength(100)]
        public string Codigo { get; set; }
    }
}
