/*
 * One entry in PedidoItemDTO.ListaPedidoItemDesconto, with TipoDesconto and TipoProporcao held as
 * strings and a decimal Valor.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class PedidoItemDescontoDTO : BaseDTO
    {
        #region Propriedades

        public int IdPedidoItemDesconto { get; set; }

        [CampoApp]
        public string TipoDesconto { get; set; }

        [CampoApp]
        public string TipoProporcao { get; set; }

        [CampoApp]
        public decimal Valor { get; set; }
        #endregion
    }
}
