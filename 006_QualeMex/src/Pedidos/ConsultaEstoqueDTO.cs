using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region ConsultaEstoqueDTO

    /// <summary>
    /// ConsultaEstoqueDTO.
    /// Última alterenação de Código: 06/09/2016
    /// </summary>
    public class ConsultaEstoqueDTO
    {
        #region Propriedades

        /// <summary>
        /// Descreve Nome do Produto.
        /// Última alteração de código:06/09/2016
        /// </summary>
        [CampoApp]
        public string Produto { get; set; }

        /// <summary>
        /// Descreve Estoque Atual.
        /// Última alteração de código:06/09/2016
        /// </summary>
        [CampoApp]
        public int Estoque { get; set; }

        /// <summary>
        /// Descreve Quantidade do Item do Pedido.
        /// Última alteração de código:06/09/2016
        /// </summary>
        [CampoApp]
        public int QuantidadeItemPedido { get; set; }

        #endregion Propriedades
    }
    #endregion ConsultaEstoqueDTO
}
