/*
 * Company-owned record with required Nome and Descricao and an optional Codigo; DiretoriaRegional
 * links it to Regional rows.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Diretoria : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }
        public string Codigo { get; set; }
        [Required]
        public string Descricao { get; set; }

        /// <summary>
        /// Non-nullable, so every Diretoria must name an existing Empresa.
        /// </summary>
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

}
