using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// FuncionalidadeCargo row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class FuncionalidadeCargo : BaseEntidade
    {
        public int IdCargo { get; set; }
        public int IdFuncionalidade { get; set; }
        [ForeignKey("IdFuncionalidade")]
        public virtual Funcionalidade Funcionalidade { get; set; }
    }
}
