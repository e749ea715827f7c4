/*
 * Holds a company's visual theme, a Logo string plus color strings, linked to one Empresa through
 * the non-nullable IdEmpresa.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class DesignerEmpresa : BaseEntidade
    {
        public string Logo { get; set; }
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// Primary and PrimaryDark are required, so a theme without them fails validation; Accent
        /// and both text colors may be null.
        /// </summary>
        [Required]
        public string Primary { get; set; }
        [Required]
        public string PrimaryDark { get; set; }
        public string Accent { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
    }
}
