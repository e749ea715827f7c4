/*
 * Middle level of the payment tree, one entry of CondicaoPagamentoDTO.ListaTipoPagamento, holding
 * its own ListaFaturamento.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class TipoPagamentoDTO
    {
        #region Propriedades

        /// <summary>
        /// Nullable and, unlike the other properties, without CampoApp.
        /// </summary>
        public int? IdFamilia { get; set; }

        [CampoApp]
        public int IdFormaPagamento { get; set; }

        [CampoApp]
        public int IdTipoPagamento { get; set; }

        [CampoApp]
        public string TipoPagamento { get; set; }

        [CampoApp]
        public int IdCondicaoPagamento { get; set; }

        [CampoApp]
        public List<FaturamentoDTO> ListaFaturamento { get; set; }
        #endregion
    }
}
