/*
 * Same shape as Segmento: a required Nome, an optional Codigo and Descricao, and a non-nullable
 * IdEmpresa.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{

    public class Tipologia : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
