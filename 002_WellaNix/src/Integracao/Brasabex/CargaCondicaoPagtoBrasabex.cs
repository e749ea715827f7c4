/*
 * Holds a payment condition with its description, payment type, a specific table reference and a
 * decimal discount.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaCondicaoPagtoBrasabex : BaseEntidade
    {
        public string CondicaoPagto { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Decimal, unlike the text fields around it, so the discount is stored as a number.
        /// </summary>
        public decimal Desconto { get; set; }
        public string TipoPagamento { get; set; }
        public string TabelaEspecifica { get; set; }
    }
}
