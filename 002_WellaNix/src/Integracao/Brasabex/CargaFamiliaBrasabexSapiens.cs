/*
 * Holds a product family as string code and description, plus an origin code.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaFamiliaBrasabexSapiens : BaseEntidade
    {
        public string CodFam { get; set; }
        public string DesFam { get; set; }
        /// <summary>
        /// Matches CodOri in CargaOrigemProdutoBrasabexSapiens by name only, with no foreign key
        /// declared.
        /// </summary>
        public string CodOri { get; set; }
    }
}
