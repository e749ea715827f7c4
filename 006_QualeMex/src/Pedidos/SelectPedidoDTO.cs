/*
 * Flat form of the pedido tree: one object carries header fields next to those of one item, one
 * item discount and one approval, all without attributes.
 */
using System;

namespace QualeMex.Pedidos
{
    public class SelectPedidoDTO
    {
        #region Propriedades

        public int IdPedido { get; set; }

        public int IdEmpresa { get; set; }

        public string NumeroPedido { get; set; }

        public int IdCliente { get; set; }

        public string CodigoCliente { get; set; }

        public string Cliente { get; set; }

        /// <summary>
        /// Nullable like IdFaturamento on PedidoDTO; stays null when absent.
        /// </summary>
        public int? IdFaturamento { get; set; }

        public string Faturamento { get; set; }

        public int IdFormaPagamento { get; set; }

        public string FormaPagamento { get; set; }

        public DateTime DataPedido { get; set; }

        public int IdTipoPagamento { get; set; }

        public string TipoPagamento { get; set; }

        public int IdTipoStatusPedido { get; set; }

        public string TipoStatusPedido { get; set; }

        public int IdTipoStatusIntegracao { get; set; }

        public string TipoStatusIntegracao { get; set; }

        public bool Bonificacao { get; set; }

        /// <summary>
        /// Item fields start here; some are named differently from PedidoItemDTO, such as
        /// QuantidadeProduto for Quantidade.
        /// </summary>
        public int IdPedidoItem { get; set; }

        public string CodigoProduto { get; set; }

        public int IdProduto { get; set; }

        public string Produto { get; set; }

        public decimal ValorPedidoItem { get; set; }

        public decimal ValorPedidoItemComDesconto { get; set; }

        public decimal ValorPedidoItemComAcrescimo { get; set; }

        public int QuantidadeProduto { get; set; }

        public int QuantidadeBonificacao { get; set; }

        public decimal ValorPedidoItemTotal { get; set; }

        public decimal ValorPedidoItemTotalComDesconto { get; set; }

        public decimal TotalDescontoPedidoItem { get; set; }

        public decimal DescontoPedidoItem { get; set; }

        public bool FlagDesconto { get; set; }

        public decimal TotalPesoProdutoItem { get; set; }

        /// <summary>
        /// Header totals carry the same names as on PedidoDTO.
        /// </summary>
        public decimal ValorTotalPedido { get; set; }

        public decimal ValorTotalComDescontoPedido { get; set; }

        public decimal TotalDescontoPedido { get; set; }

        /// <summary>
        /// Discount fields; ValorDesconto holds what PedidoItemDescontoDTO calls Valor.
        /// </summary>
        public int IdPedidoItemDesconto { get; set; }

        public string TipoDesconto { get; set; }

        public string TipoProporcao { get; set; }

        public decimal ValorDesconto { get; set; }

        public int StatusEnvio { get; set; }

        public string ObservacaoPedido { get; set; }

        public int IdUsuario { get; set; }

        /// <summary>
        /// Approval fields are all nullable ints or strings, so an object with no approval data
        /// leaves them null.
        /// </summary>
        public int? IdPedidoAprovacao { get; set; }

        public int? IdUsuarioAprovador { get; set; }

        public string Aprovador { get; set; }

        public int? IdTipoStatusPedidoAprovacao { get; set; }

        public string TipoStatusPedidoAprovacao { get; set; }

        public string Justificativa { get; set; }

        public int DiasGerado { get; set; }

        public string CorStatusPedido { get; set; }

        public int IdCondicaoPagamento { get; set; }

        public string GUID { get; set; }

        /// <summary>
        /// GUIDItem sits beside GUID so that two GUID values can share one flat object;
        /// PedidoItemDTO has its own GUID property.
        /// </summary>
        public string GUIDItem { get; set; }

        /// <summary>
        /// IdTipoAreaFuncionalidade also appears on PedidoItemDTO, not on PedidoDTO.
        /// </summary>
        public int IdTipoAreaFuncionalidade { get; set; }

        public int? IdFamilia { get; set; }

        public string Familia { get; set; }
        #endregion
    }
}
