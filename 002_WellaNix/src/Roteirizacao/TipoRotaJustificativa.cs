/*
 * Holds a justification type for routes, with a required name and an optional company.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Roteirizacao
{
    public class TipoRotaJustificativa : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        #region Empresa
        /// <summary>
        /// Nullable, so a type may belong to no company.
        /// </summary>
        public int? IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa
    }
}
