using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// AlertaFilial row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AlertaFilial : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdFilial { get; set; }
    }
}
