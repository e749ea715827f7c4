/*
 * Holds a product as strings: code and description, plus family and origin codes.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaProdutoBrasabexSapiens : BaseEntidade
    {
        public string codPro { get; set; }
        public string desPro { get; set; }
        /// <summary>
        /// These are text codes only, and no foreign key ties them to the family or origin classes.
        /// </summary>
        public string codFam { get; set; }
        public string codOri { get; set; }
    }
}
