using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// AlertaRegional row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AlertaRegional : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdRegional { get; set; }
    }
}
