/*
 * Top of a three-level tree: CondicaoPagamentoDTO holds ListaTipoPagamento, each TipoPagamentoDTO
 * holds ListaFaturamento, and SelectCondicaoPagamentoDTO carries the same fields flat.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class CondicaoPagamentoDTO: BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdCondicaoPagamento { get; set; }

        [CampoApp]
        public string Codigo { get; set; }

        [CampoApp]
        public int IdFormaPagamento { get; set; }

        [CampoApp]
        public string FormaPagamento { get; set; }

        /// <summary>
        /// Nullable, so a missing IdFamilia stays null instead of 0.
        /// </summary>
        [CampoApp]
        public int? IdFamilia { get; set; }

        [CampoApp]
        public string Familia { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        [CampoApp]
        public List<TipoPagamentoDTO> ListaTipoPagamento { get; set; }

        #endregion
    }
}
