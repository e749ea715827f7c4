/*
 * Stores a required Pagina string per company; IdEmpresa is a non-nullable int, so each row must
 * reference an Empresa.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class DashBoard : BaseEntidade
    {
        [Required]
        public string Pagina { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
