using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// Links an alert to a branch that receives it.
    /// </summary>
    public class AlertaFilial : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdFilial { get; set; }
    }
}
