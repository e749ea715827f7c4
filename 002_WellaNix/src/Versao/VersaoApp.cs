/*
 * Entity describing an app version by Nome, Descricao, Numero and URL. The nullable IdEmpresa can
 * optionally scope it to one Empresa.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Versao
{
    public class VersaoApp : BaseEntidade
    {
        [Required]
        [MaxLength(100)]
        public string Nome { get; set; }
        [Required]
        [MaxLength(2000)]
        public string Descricao { get; set; }
        /// <summary>
        /// Numero is a non-nullable int and so is never null, which means an unset value of 0 still
        /// passes the Required check.
        /// </summary>
        [Required]
        public int Numero { get; set; }
        [Required]
        [MaxLength(300)]
        public string URL { get; set; }
        public int? IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
