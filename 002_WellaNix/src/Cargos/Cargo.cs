/*
 * Entity for a company job role whose type is a Valor row reached through IdTipoCargo.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Cargos
{
    /// <summary>
    /// A job role of a company.
    /// </summary>
    public class Cargo : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdTipoCargo { get; set; }
        /// <summary>
        /// ForeignKey binds TipoCargo to IdTipoCargo, which is required, so every role needs a
        /// type.
        /// </summary>
        [ForeignKey("IdTipoCargo")]
        public virtual Valor TipoCargo { get; set; }
        public int IdEmpresa { get; set; }
    }
}
