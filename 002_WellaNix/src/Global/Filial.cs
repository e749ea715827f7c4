/*
 * Company branch with required Codigo, Nome and Descricao and an optional Sigla; Meta,
 * MetaApuracao and RegionalFilial reference it through IdFilial.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Filial : BaseEntidade
    {
        [Required]
        public string Codigo { get; set; }
        [Required]
        public string Nome { get; set; }
        public string Sigla { get; set; }
        [Required]
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

}
