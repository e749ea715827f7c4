using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// Grants a sub-feature to a job role.
    /// </summary>
    public class SubFuncionalidadeCargo : BaseEntidade
    {
        public int IdCargo { get; set; }
        public int IdSubFuncionalidade { get; set; }
        [ForeignKey("IdSubFuncionalidade")]
        public virtual SubFuncionalidade SubFuncionalidade { get; set; }
    }
}
