/*
 * Holds one installment line of a payment condition as strings: the condition code, a sequence, a
 * quantity and a day value.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaCondicaoPagtoParcelasBrasabexSapiens : BaseEntidade
    {
        public string CodCpg { get; set; }
        /// <summary>
        /// Sequence as text, so sorting compares strings and "10" orders before "2".
        /// </summary>
        public string SeqIcp { get; set; }
        public string QtdPar { get; set; }
        public string DiaPar { get; set; }
    }
}
