using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    /// <summary>
    /// Panel page reference per company, with the same shape as DashBoard.
    /// </summary>
    public class Painel : BaseEntidade
    {
        [Required]
        public string Pagina { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
