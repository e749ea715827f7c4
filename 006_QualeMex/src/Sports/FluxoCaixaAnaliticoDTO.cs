/*
 * One cash-flow entry: amount, note, student and an optional sale, its inclusion, due and payment
 * dates, and status and flow type each given as id and name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class FluxoCaixaAnaliticoDTO
    {
        public int Id { get; set; }
        public int? IdVendaSports { get; set; }
        public string Aluno { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// All three dates are nullable, so any of them may be missing.
        /// </summary>
        public DateTime? DataInclusao { get; set; }
        public DateTime? DataVencimento { get; set; }
        public DateTime? DataPagamento { get; set; }
        public int IdTipoStatusPagamento { get; set; }        
        public int IdTipoFluxoCaixa { get; set; }
        public string TipoStatusPagamento { get; set; }
        public string TipoFluxoCaixa { get; set; }
    }
}
