using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// Links an alert to a directorate that receives it.
    /// </summary>
    public class AlertaDiretoria : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdDiretoria { get; set; }
    }
}
