using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A subject of the frequently asked questions.
    /// </summary>
    public class AssuntoDuvidasFrequentes : BaseEntidade
    {
        public string Assunto { get; set; }
    }
}
