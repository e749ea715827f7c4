using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// AlertaCargo row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AlertaCargo : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdCargo { get; set; }
    }
}
