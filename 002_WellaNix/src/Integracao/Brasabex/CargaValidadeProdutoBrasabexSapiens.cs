/*
 * Holds one product's entry in a price table as strings: table and product codes, maximum
 * quantity, base price and discount percent.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaValidadeProdutoBrasabexSapiens : BaseEntidade
    {
        public string CodTpr { get; set; }
        public string CodPro { get; set; }
        public string QtdMax { get; set; }
        /// <summary>
        /// These numeric values are stored as text, so they must be parsed before any price
        /// calculation.
        /// </summary>
        public string PreBas { get; set; }
        public string PerDsc { get; set; }
    }
}
