using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A change to data recorded for audit, before and after.
    /// </summary>
    public class Auditoria : BaseEntidade
    {
        public string Antes { get; set; }
        public string Depois { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdFuncionalidade { get; set; }
    }
}
