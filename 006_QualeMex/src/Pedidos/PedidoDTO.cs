/*
 * Top of a nested structure: PedidoDTO holds ListaPedidoItem, each PedidoItemDTO holds
 * ListaPedidoItemDesconto, alongside a ListaPedidoAprovacao list. Most properties carry the
 * CampoApp attribute; IdPedido and CondicaoPagamento do not. SelectPedidoDTO carries many of the
 * same fields flat, together with item, discount and approval columns in each object.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class PedidoDTO : BaseDTO
    {
        #region Propriedades

        public int IdPedido { get; set; }

        [CampoApp]
        public string NumeroPedido { get; set; }

        [CampoApp]
        public int IdEmpresa { get; set; }

        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string CodigoCliente { get; set; }

        [CampoApp]
        public string Cliente { get; set; }

        [CampoApp]
        public DateTime DataPedido { get; set; }

        [CampoApp]
        public int IdFormaPagamento { get; set; }

        [CampoApp]
        public string FormaPagamento { get; set; }

        /// <summary>
        /// Nullable, so absence stays null rather than 0; IdFamilia below works the same way.
        /// </summary>
        [CampoApp]
        public int? IdFaturamento { get; set; }

        [CampoApp]
        public string Faturamento { get; set; }

        [CampoApp]
        public int IdTipoPagamento { get; set; }

        [CampoApp]
        public string TipoPagamento { get; set; }

        [CampoApp]
        public int IdCondicaoPagamento { get; set; }

        public string CondicaoPagamento { get; set; }

        [CampoApp]
        public int IdTipoStatusPedido { get; set; }

        [CampoApp]
        public string TipoStatusPedido { get; set; }

        [CampoApp]
        public int IdTipoStatusIntegracao { get; set; }

        [CampoApp]
        public string TipoStatusIntegracao { get; set; }

        [CampoApp]
        public string ObservacaoPedido { get; set; }

        /// <summary>
        /// The three totals are separate stored values; nothing in this class ties
        /// ValorTotalComDescontoPedido to ValorTotalPedido minus TotalDescontoPedido.
        /// </summary>
        [CampoApp]
        public decimal ValorTotalPedido { get; set; }

        [CampoApp]
        public decimal ValorTotalComDescontoPedido { get; set; }

        [CampoApp]
        public decimal TotalDescontoPedido { get; set; }

        [CampoApp]
        public int StatusEnvio { get; set; }
        
        [CampoApp]
        public int DiasGerado { get; set; }

        [CampoApp]
        public string CorStatusPedido { get; set; }

        [CampoApp]
        public bool Bonificacao { get; set; }

        [CampoApp]
        public int? IdFamilia { get; set; }

        [CampoApp]
        public string Familia { get; set; }

        /// <summary>
        /// Both lists are null until assigned.
        /// </summary>
        [CampoApp]
        public List<PedidoItemDTO> ListaPedidoItem { get; set; }

        [CampoApp]
        public List<PedidoAprovacaoDTO> ListaPedidoAprovacao { get; set; }

        /// <summary>
        /// GUID is a string; PedidoItemDTO and PedidoRequisicaoDTO each carry a GUID of their own
        /// too.
        /// </summary>
        [CampoApp]
        public string GUID { get; set; }
        #endregion
    }
}
