/*
 * Entity for a sub-feature that belongs to one feature, holding type ids for itself and its parent
 * feature beside the foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// A sub-feature of a feature.
    /// </summary>
    public class SubFuncionalidade : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdTipoSubFuncionalidade { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int IdFuncionalidade { get; set; }
        /// <summary>
        /// Binds the Funcionalidade navigation to IdFuncionalidade, so the parent feature is
        /// reached through that required key.
        /// </summary>
        [ForeignKey("IdFuncionalidade")]
        public virtual Funcionalidade Funcionalidade { get; set; }
    }
}
