using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// The price per metre for a postal code.
    /// </summary>
    public class CEPValorMetro : BaseEntidade
    {
        public string CEP { get; set; }
        public decimal ValorMetro { get; set; }
    }
}
