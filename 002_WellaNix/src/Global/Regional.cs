/*
 * Region within a company and a Canal, both required links, with required Nome and Descricao and
 * an optional Codigo. DiretoriaRegional and RegionalFilial link it onward.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Regional : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }
        public string Codigo { get; set; }
        [Required]
        public string Descricao { get; set; }

        public int IdCanal { get; set; }
        [ForeignKey("IdCanal")]
        public virtual Canal Canal { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

}
