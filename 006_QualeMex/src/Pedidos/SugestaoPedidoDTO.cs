/*
 * Groups SugestaoPedidoDetalheDTO lines under one IdCliente; each line holds an IdProduto with an
 * int Media, and both levels derive from BaseDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class SugestaoPedidoDTO: BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdCliente { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        [CampoApp]
        public List<SugestaoPedidoDetalheDTO> ListaSugestaoPedidoDetalhe { get; set; }

        #endregion
    }

    public class SugestaoPedidoDetalheDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdProduto { get; set; }

        [CampoApp]
        public int Media { get; set; }

        #endregion
    }
}
