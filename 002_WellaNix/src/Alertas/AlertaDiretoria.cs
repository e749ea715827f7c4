using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// AlertaDiretoria row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AlertaDiretoria : BaseEntidade
    {
        public int IdAlerta { get; set; }
        public int IdDiretoria { get; set; }
    }
}
