/*
 * Leaf of the payment tree: each TipoPagamentoDTO holds a list of these, and IdFaturamento is
 * nullable, so it may be null.
 */
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class FaturamentoDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdTipoPagamento { get; set; }

        [CampoApp]
        public int? IdFaturamento { get; set; }

        [CampoApp]
        public string Faturamento { get; set; }

        [CampoApp]
        public int IdCondicaoPagamento { get; set; }
        #endregion
    }
}
