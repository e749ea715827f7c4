using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// SubFuncionalidadeCargo row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class SubFuncionalidadeCargo : BaseEntidade
    {
        public int IdCargo { get; set; }
        public int IdSubFuncionalidade { get; set; }
        [ForeignKey("IdSubFuncionalidade")]
        public virtual SubFuncionalidade SubFuncionalidade { get; set; }
    }
}
