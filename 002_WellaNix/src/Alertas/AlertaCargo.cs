using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// Links an alert to a job role that receives it.
    /// </summary>
    public class AlertaCargo : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdCargo { get; set; }
    }
}
