/*
 * Named justification type with an optional company; a row with a null IdEmpresa belongs to no
 * company.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class TipoAgendaJustificativa : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        public int? IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
