/*
 * A summary cash-flow row: an optional count and a total amount for a payment status and flow
 * type, each given as an optional id and a name.
 */
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class FluxoCaixaSinteticoDTO
    {
        public int? Qtde { get; set; }
        public decimal Valor { get; set; }
        public int? IdTipoStatusPagamento { get; set; }
        public string TipoStatusPagamento { get; set; }       
        public int? IdTipoFluxoCaixa { get; set; }
        public string TipoFluxoCaixa { get; set; }
    }
}
