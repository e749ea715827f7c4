/*
 * Stores a required PathPlanta string and an optional description per company; the row holds a
 * path, not the file content.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Planta : BaseEntidade
    {
        [Required]
        public string PathPlanta { get; set; }

        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
