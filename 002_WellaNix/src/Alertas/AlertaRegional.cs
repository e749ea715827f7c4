using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// Links an alert to a region that receives it.
    /// </summary>
    public class AlertaRegional : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdRegional { get; set; }
    }
}
