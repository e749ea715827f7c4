/*
 * Item level of the structure under PedidoDTO.ListaPedidoItem: product identity, quantities, unit
 * and total amounts, discount data and its own ListaPedidoItemDesconto list. Every property except
 * IdPedidoItem carries CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class PedidoItemDTO : BaseDTO
    {
        #region Propriedades

        public int IdPedidoItem { get; set; }

        /// <summary>
        /// IdCliente and IdPedido repeat ids that PedidoDTO also carries.
        /// </summary>
        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public int IdPedido { get; set; }

        [CampoApp]
        public int IdProduto { get; set; }

        [CampoApp]
        public string CodigoProduto { get; set; }

        [CampoApp]
        public string NomeProdutoItem { get; set; }

        [CampoApp]
        public string Produto { get; set; }

        /// <summary>
        /// Quantidade and QuantidadeBonificacao are separate counts; nothing here adds one to the
        /// other.
        /// </summary>
        [CampoApp]
        public int Quantidade { get; set; }

        [CampoApp]
        public int QuantidadeBonificacao { get; set; }

        /// <summary>
        /// The amounts are independent stored decimals: this class does not compute
        /// ValorPedidoItemTotal from value times quantity or apply DescontoPedidoItem.
        /// </summary>
        [CampoApp]
        public decimal ValorPedidoItem { get; set; }

        [CampoApp]
        public decimal ValorPedidoItemComDesconto { get; set; }

        [CampoApp]
        public decimal ValorPedidoItemComAcrescimo { get; set; }

        [CampoApp]
        public decimal ValorPedidoItemTotal { get; set; }

        [CampoApp]
        public decimal ValorPedidoItemTotalComDesconto { get; set; }

        [CampoApp]
        public decimal DescontoPedidoItem { get; set; }

        [CampoApp]
        public decimal TotalDescontoPedidoItem { get; set; }

        /// <summary>
        /// A separate bool, not derived from the discount amounts.
        /// </summary>
        [CampoApp]
        public bool FlagDesconto { get; set; }

        [CampoApp]
        public decimal TotalPesoProdutoItem { get; set; }

        [CampoApp]
        public string GUID { get; set; }

        [CampoApp]
        public int IdTipoAreaFuncionalidade { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        [CampoApp]
        public List<PedidoItemDescontoDTO> ListaPedidoItemDesconto { get; set; }
        #endregion
    }
}
