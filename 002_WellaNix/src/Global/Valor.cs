using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    /// <summary>
    /// É usada uma tabela Valor para guardar todas as legendas exibidas de acordo com o idioma utilizado:português, inglês e espanhol
    /// </summary>
    public class Valor : BaseEntidade
    {
        /// <summary>
        /// Required and capped at 100 characters, so EF maps it to a non-nullable column of that
        /// length and validation rejects a null or longer name.
        /// </summary>
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }

        [MaxLength(100)]
        public string Descricao { get; set; }

        [Required]
        public int IdDominio { get; set; }

        /// <summary>
        /// Every Valor belongs to one Dominio; the other entities point at Valor rows for their
        /// status and type lists.
        /// </summary>
        [ForeignKey("IdDominio")]
        public virtual Dominio Dominio { get; set; }

        public string TermoDicionario { get; set; }
    }
}
