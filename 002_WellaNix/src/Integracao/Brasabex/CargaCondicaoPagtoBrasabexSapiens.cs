/*
 * Holds a payment condition row as strings: code, description, abbreviation, installment count,
 * table code and an application field.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaCondicaoPagtoBrasabexSapiens : BaseEntidade
    {
        public string CodCpg { get; set; }
        public string DesCpg { get; set; }
        public string AbrCpg { get; set; }
        /// <summary>
        /// The installment count is held as text, so arithmetic on it needs a parse first.
        /// </summary>
        public string QtdPar { get; set; }
        public string CodTpr { get; set; }
        public string AplCpg { get; set; }
    }
}
