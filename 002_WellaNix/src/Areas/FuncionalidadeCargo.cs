using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// Grants a feature to a job role.
    /// </summary>
    public class FuncionalidadeCargo : BaseEntidade
    {
        public int IdCargo { get; set; }
        public int IdFuncionalidade { get; set; }
        [ForeignKey("IdFuncionalidade")]
        public virtual Funcionalidade Funcionalidade { get; set; }
    }
}
