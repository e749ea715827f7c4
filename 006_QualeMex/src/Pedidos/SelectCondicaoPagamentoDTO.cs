/*
 * Flat form of the payment tree: it carries in one object the fields that CondicaoPagamentoDTO,
 * TipoPagamentoDTO and FaturamentoDTO spread over three levels, except Codigo.
 */
namespace QualeMex.Pedidos
{
    public class SelectCondicaoPagamentoDTO
    {
        #region Propriedades

        public int IdCondicaoPagamento { get; set; }

        public int IdFormaPagamento { get; set; }

        public string FormaPagamento { get; set; }

        public int IdTipoPagamento { get; set; }

        public string TipoPagamento { get; set; }

        public int? IdFaturamento { get; set; }

        public string Faturamento { get; set; }

        public int? IdFamilia { get; set; }

        public string Familia { get; set; }
        #endregion
    }
}
