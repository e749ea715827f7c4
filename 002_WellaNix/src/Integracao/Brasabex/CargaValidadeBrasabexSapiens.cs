/*
 * Holds the validity period of a price table, with string start and end dates keyed by the table
 * code.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaValidadeBrasabexSapiens : BaseEntidade
    {
        public string CodTpr { get; set; }
        public string datFim { get; set; }
        public string datIni { get; set; }
    }
}
