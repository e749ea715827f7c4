using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// CEPValorMetro row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class CEPValorMetro : BaseEntidade
    {
        public string CEP { get; set; }
        public decimal ValorMetro { get; set; }
    }
}
